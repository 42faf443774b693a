/*
 * Produces the keypad fonts UMS data. It deserializes the font list XML supplied by the input
 * parameter and creates one FontGeneration per font. Each font's sections are then concatenated
 * behind a header. Initialize must be called first to choose the input parameter and set
 * Initialized. The base Generate then calls GenerateData, which loads the list and builds the
 * buffer. Size fields, per-font pointers and the optional CRC are written as placeholders and
 * patched once their values are known.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using JaldeMex.Automation.SoMachineBasic.Common.CommonUtility.FileVerification;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Fonts
{
  class FontsGenerator : UmsFileGeneratorBase, IUmsFontsFileGenerator
  {
    private ListOfFonts _fontList;
    private FontsGenerationInputParameterBase _inputParameter;    
    private List<FontGeneration> _fontGenerationList = new List<FontGeneration>();

    private void LoadListOfFonts(FontsGenerationResult result)
    {
      ListOfFonts listOfFonts = null;
      try
      {
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(ListOfFonts));
        // The fonts XML is read as an XmlNode through XmlNodeReader, not from a file path.
        using (XmlReader reader = new XmlNodeReader(_inputParameter.GetFontsDocument()))
        {
          listOfFonts = (ListOfFonts)xmlSerializer.Deserialize(reader);
        }
      }
      catch (Exception exc)
      {
        result.AddError(exc.Message);
      }

      // If deserialization fails, the error goes to the result and _fontList is set to null.
      // GenerateData then stops because the result does not report success.
      _fontList = listOfFonts;
    }

    private bool LoadFonts()
    {
      _fontGenerationList.Clear();
      foreach (Font font in _fontList.Font)
      {
        FontGeneration fGen = new FontGeneration(font.BDFfile, font.Name, font.Owner, font.Version);
        // Fonts not marked Used are still added, but with no glyph groups, so none of their glyph
        // code flags are set.
        if (font.Used)
        {
          foreach (GlyphsGroup group in font.glyphsGroup)
          {
            fGen.AddGlyphGroup(group.startCode, group.endCode, true);
          }
        }

        _fontGenerationList.Add(fGen);
      }

      return true;
    }

    private List<byte> GenerateAllKeypadFontsBuffer(bool insertCrc16)
    {
      //7.3.1 State
      LoadFonts();

      List<byte> buffer = new List<byte>();

      //Font List
      List<FontGeneration> fontList = new List<FontGeneration>();
      foreach (FontGeneration fontGen in _fontGenerationList)
      {
        // Fonts without a BDF file name are left out of the output and of the font count.
        if (!String.IsNullOrEmpty(fontGen.GetBdfFileName()))
        {
          fontList.Add(fontGen);
        }
      }
      if (fontList.Count == 0)
      {
        // With no usable font, an empty buffer is returned, with no header, CRC or file data ID.
        return buffer;
      }

      //7.3.2 Pointers to Font Description
      //string length
      buffer.Add(0);
      // These three bytes are the big-endian total buffer length. They are patched after
      // everything else is appended.
      buffer.Add(0);
      buffer.Add(0);

      //Number of Fonts
      buffer.Add((byte)fontList.Count);

      // The pointers start right after the 3 length bytes and the 1 count byte. For two fonts,
      // they use indexes 4 to 9 and the first description starts at 10.
      const int ptrToFontDescriptionStart = 4;

      for (int i = 0; i < fontList.Count; i++)
      {
        buffer.Add(0);
        buffer.Add(0);
        buffer.Add(0);
      }

      //7.3.3 Font Description
      //Address pointers to relative glyph block description
      for (int i = 0; i < fontList.Count; i++)
      {
        FontGeneration fontGen = fontList[i];
        // Each pointer is this font's description start, as an absolute 3-byte big-endian offset
        // from the start of the buffer.
        buffer[ptrToFontDescriptionStart + (i * 3)] = (byte)(buffer.Count / 65536);
        buffer[ptrToFontDescriptionStart + (i * 3) + 1] = (byte)((buffer.Count % 65536) / 256);
        buffer[ptrToFontDescriptionStart + (i * 3) + 2] = (byte)(((buffer.Count % 65536) % 256));

        int startFontDescriptionIndex = buffer.Count;
        List<byte> fontDescriptionBuffer = fontGen.GenerateKeypadFontDescriptionBuffer();
        buffer.AddRange(fontDescriptionBuffer);

        //7.3.4 Font Content
        int nbBlocksInGlyphsBlockDescriptionTable = 0;
        int startGlyphsBlockDescriptionTable = buffer.Count;
        List<byte> buffGlyphsBlockDescriptionTable = fontGen.GenerateKeypadFontContentGlyphBlockBuffer(ref nbBlocksInGlyphsBlockDescriptionTable);
        int glyphsBlockDescriptionTableSize = buffGlyphsBlockDescriptionTable.Count;
        buffer.AddRange(buffGlyphsBlockDescriptionTable);

        //7.3.5 Glyph Addresses
        int glyphAddressesStartIndex = startGlyphsBlockDescriptionTable + glyphsBlockDescriptionTableSize + 3 * fontGen.GetGlyphsCount();
        ulong[] glyphAddressDescriptionTable = new ulong[fontGen.GetGlyphsCount()];
        // The description buffer is built first because it fills glyphAddressDescriptionTable. It
        // is appended after the address buffer.
        List<byte> glyphDescriptionBuffer = fontGen.GenerateKeypadFontContentGlyphDescriptionBuffer(glyphAddressDescriptionTable);
        List<byte> glyphAddressesBuffer = fontGen.GenerateKeypadFontContentGlyphAddressBuffer(glyphAddressDescriptionTable, (ulong)(glyphAddressesStartIndex - startFontDescriptionIndex));
        buffer.AddRange(glyphAddressesBuffer);

        //7.3.6 Glyph Description
        buffer.AddRange(glyphDescriptionBuffer);
      }

      int crcIndex = -1;
      if (insertCrc16)
      {
        crcIndex = buffer.Count;
        // Two zero bytes reserve the CRC position, after all font data and before the file data
        // ID.
        buffer.AddRange(new byte[2]);
      }

      //UMAS File Data
      List<byte> fileDataIdBuffer = new List<byte>();

      if (fontList.Any())
      {
        fileDataIdBuffer.Add(Convert.ToByte('S'));
        fileDataIdBuffer.Add(Convert.ToByte('T'));
        // The file data ID is 'S' and 'T' followed by the first kept font's Version, converted
        // from a hex string.
        fileDataIdBuffer.AddRange(KeypadUmsHelper.HexaStringToByteArray(fontList[0].Version));
      }
      else
      {
        fileDataIdBuffer.AddRange(Constants.DefaultUmsFileDataId);
      }

      buffer.AddRange(fileDataIdBuffer);

      //Update reserved fields
      buffer[0] = (byte)((buffer.Count & 0xFF0000) >> 16);
      buffer[1] = (byte)((buffer.Count & 0x00FF00) >> 8);
      buffer[2] = (byte)(buffer.Count & 0x0000FF);

      if (insertCrc16)
      {
        // The CRC length leaves out the two CRC bytes and a trailing span the size of
        // DefaultUmsFileDataId.
        byte[] crcBytes = CrcCalculator.ComputeCrc16InBytes(buffer.ToArray(), buffer.Count - Constants.DefaultUmsFileDataId.Length - 2);
        buffer[crcIndex] = crcBytes[0];
        buffer[crcIndex + 1] = crcBytes[1];
      }

      return buffer;
    }

    protected override IUmsFileGenerationResult CreateGenerationResult()
    {
      return new FontsGenerationResult();
    }

    protected override void GenerateData(IUmsFileGenerationResult result, bool insertCrc16)
    {
      // A result of the wrong type throws here. Generate in the base class catches the exception
      // and records it as an error.
      FontsGenerationResult fontsGenerationResult = result as FontsGenerationResult;

      if (fontsGenerationResult == null)
        throw new InvalidOperationException($"result must be of type {typeof(FontsGenerationResult)}");

      LoadListOfFonts(fontsGenerationResult);
      
      if(!result.IsSucceeded)
      {
        return;
      }

      fontsGenerationResult.SetUmsData(GenerateAllKeypadFontsBuffer(insertCrc16));
    }

    public void Initialize(char[] usedCharacters, uint version, bool isDefaultFonts =false)
    {
      if (isDefaultFonts)
      {
        // The choice between default and user input parameters decides which fonts document
        // GetFontsDocument returns later.
        _inputParameter = new DefaultFontsGenerationInputParameter(usedCharacters, version);
      }
      else
      {
        _inputParameter = new UserFontsGenerationInputParameter(usedCharacters, version);
      }

      // Without this flag, Generate records an error and does not call GenerateData.
      Initialized = true;
    }


  }
}
