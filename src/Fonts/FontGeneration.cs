/*
 * Builds the byte sections for one keypad font from a BDF file and a set of selected 16-bit glyph
 * code ranges. AddGlyphGroup marks codes in a 65536-entry flag table, and that table is passed to
 * BdfFile.Load. GenerateKeypadFontDescriptionBuffer must run first, because it is the only place
 * that creates and loads _bdfFile. The later methods read _bdfFile's glyph list. The glyph
 * description buffer has to be produced before the glyph address buffer, since it fills the offset
 * table that the address buffer turns into 3-byte addresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Fonts
{
  public class FontGeneration
  {
    private string _bdfFileName;
    private string _name;
    private string _owner;
    private string _version;
    private BdfFile _bdfFile;
    private List<GlyphGroup> _glyphsGroupList;
    /// <summary>
    /// One flag per 16-bit glyph code. AddGlyphGroup sets the flags, RemoveAllGlyphsGroups clears
    /// them, and BdfFile.Load receives the table.
    /// </summary>
    private bool[] _glyphsEncoded;
    /// <summary>
    /// Only groups added with initialValue set are kept here. RemoveAllGlyphsGroups does not clear
    /// this list.
    /// </summary>
    private List<GlyphGroup> _initialGlyphsGroupList;

    public FontGeneration(string bdfFileName, string name, string owner, string version)
    {
      _bdfFileName = bdfFileName;
      _name = name;
      _owner = owner;
      _version = version;
      _bdfFile = null;
      _glyphsGroupList = new List<GlyphGroup>();
      _glyphsEncoded = new bool[65536];
      _initialGlyphsGroupList = new List<GlyphGroup>();

      for (int i = 0; i < 65536; i++)
      {
        _glyphsEncoded[i] = false;
      }
    }

    public string GetBdfFileName()
    {
      return _bdfFileName;
    }
    /// <summary>
    /// Returns 0 until GenerateKeypadFontDescriptionBuffer has loaded the BDF file.
    /// </summary>
    public int GetGlyphsCount()
    {
      int nbGlyphs = 0;
      if (_bdfFile != null)
      {
        nbGlyphs = _bdfFile.GetGlyphsList().Count;
      }

      return nbGlyphs;
    }

    /// <summary>
    /// Dereferences _bdfFile directly, so GenerateKeypadFontDescriptionBuffer must have run first.
    /// </summary>
    public bool GetGlyphInBdf(int glyphNumber)
    {
      return _bdfFile.GetGlyphInBdf(glyphNumber);
    }

    public List<GlyphGroup> GlyphsGroupList
    {
      get
      {
        return _glyphsGroupList;
      }
    }

    public string Version
    {
      get
      {
        return _version;
      }
    }

    //7.3.3 Font Description
    public List<byte> GenerateKeypadFontDescriptionBuffer()
    {
      // Loading the BDF here with the current flags means that glyph groups must be added before
      // this call to affect which glyphs are loaded.
      List<byte> buffer = new List<byte>();

      _bdfFile = new BdfFile(_bdfFileName);
      _bdfFile.Load(_glyphsEncoded);

      //Font Name
      for (int i = 0; i < _name.Length && i < 24; i++)
      {
        // Each name character takes two bytes: a zero high byte, then the character cast to a
        // byte. Names longer than 24 characters are cut off, and shorter ones are padded, so the
        // field is always 48 bytes.
        buffer.Add(0);
        buffer.Add((byte)_name[i]);
      }
      for (int i = _name.Length; i < 24; i++)
      {
        buffer.Add(0);
        buffer.Add(0);
      }

      //UMAS File Ident
      buffer.Add(Convert.ToByte('S'));
      buffer.Add(Convert.ToByte('T'));

      //Font Version
      buffer.AddRange(Constants.FontVersion);

      //Bitmaps Global Bounding Box (width, height, horOff and vertOff)
      buffer.Add((byte)_bdfFile.GetBoundingBox().width);
      // Each bounding box value is cast to one byte, so only its low 8 bits are written.
      buffer.Add((byte)_bdfFile.GetBoundingBox().height);
      buffer.Add((byte)_bdfFile.GetBoundingBox().offHor);
      buffer.Add((byte)_bdfFile.GetBoundingBox().offVert);

      //Number of Glyphs contained in the font
      buffer.Add((byte)(_bdfFile.GetGlyphsList().Count / 256));
      // The glyph count is written big-endian in two bytes, so counts above 65535 lose their high
      // bits.
      buffer.Add((byte)(_bdfFile.GetGlyphsList().Count % 256));

      return buffer;
    }

    //7.3.4 Font Content (Glyph block description)
    public List<byte> GenerateKeypadFontContentGlyphBlockBuffer(ref int nbBlocks)
    {
      List<byte> buffer = new List<byte>();

      //Number of block (2 Bytes). This field is replaced at the end of this function by the incremented number
      int nbBlocksIndex = buffer.Count;
      // These two bytes hold the block count. They are overwritten after the loop, once the count
      // is known.
      buffer.Add(0);
      buffer.Add(0);
      int nbBlocksInFont = 0;

      List<Glyph> glyphsList = _bdfFile.GetGlyphsList();
      if (glyphsList.Count > 0)
      {
        Glyph glyph = glyphsList[0];
        ushort encoding = glyph.encoding;
        // Groups runs of consecutive encodings into blocks. For example, encodings 65, 66, 67 and
        // 70 give block (65, count 3, address 0) and block (70, count 1, address 3).
        ushort nbTotGlyphsInBlock = 1;
        nbBlocksInFont = 1;

        // The address is the index, in the glyph list, of the block's first glyph. It is the
        // running total of glyphs in earlier blocks and is held in a ushort.
        ushort address = 0;

        for (int i = 1; i < glyphsList.Count; i++)
        {
          glyph = glyphsList[i];
          // A glyph extends the current run only if its encoding is exactly one past the last
          // glyph in the run. Any other value closes the block.
          if (glyph.encoding == encoding + nbTotGlyphsInBlock)
          {
            nbTotGlyphsInBlock += 1;
          }
          else //A block is defined by: Glyph Start Code + Nb of Glyphs (higher to 1, [0x00 0x01] means 1 glyph) + relative address
          {
            buffer.Add((byte)(encoding / 256));
            buffer.Add((byte)(encoding % 256));
            buffer.Add((byte)(nbTotGlyphsInBlock / 256));
            buffer.Add((byte)(nbTotGlyphsInBlock % 256));

            //Start of the block : from this index, all glyphs are contiguous
            //Relative address of the first glyph block (relative to the start of the glyph block addresses first element)
            //The first glyph block has to start at 0
            buffer.Add((byte)(address / 256));
            buffer.Add((byte)(address % 256));

            encoding = glyph.encoding;
            address += nbTotGlyphsInBlock;
            nbTotGlyphsInBlock = 1;
            nbBlocksInFont += 1;
          }
        }

        // The loop only writes a block when a run breaks, so the final run is written here. With
        // an empty glyph list, only the two zero count bytes are returned.
        buffer.Add((byte)(encoding / 256));
        buffer.Add((byte)(encoding % 256));
        buffer.Add((byte)(nbTotGlyphsInBlock / 256));
        buffer.Add((byte)(nbTotGlyphsInBlock % 256));
        buffer.Add((byte)(address / 256)); //Relative address of the first glyph block (relative to the start of the glyph block addresses)
        buffer.Add((byte)(address % 256));
      }

      buffer[nbBlocksIndex] = (byte)(nbBlocksInFont / 256);
      buffer[nbBlocksIndex + 1] = (byte)(nbBlocksInFont % 256);
      nbBlocks = nbBlocksInFont;

      return buffer;
    }

    //7.3.5 Glyph Addresses
    public List<byte> GenerateKeypadFontContentGlyphAddressBuffer(ulong[] glyphAddressDescriptionTable, ulong glyphAddressDescriptionOffset)
    {
      List<byte> buffer = new List<byte>();

      List<Glyph> glyphsList = _bdfFile.GetGlyphsList();
      for (int i = 0; i < glyphsList.Count; i++)
      {
        // Each glyph gets a 3-byte big-endian address: the offset from the table plus the section
        // offset. The first byte is cast from the value divided by 65536, so bits above 24 are
        // dropped. For example, an offset of 100 with a table value of 0 gives 0, 0, 100.
        buffer.Add((byte)((glyphAddressDescriptionTable[i] + glyphAddressDescriptionOffset) / 65536UL));
        buffer.Add((byte)(((glyphAddressDescriptionTable[i] + glyphAddressDescriptionOffset) % 65536UL) / 256UL));
        buffer.Add((byte)(((glyphAddressDescriptionTable[i] + glyphAddressDescriptionOffset) % 65536UL) % 256UL));
      }

      return buffer;
    }

    //7.3.6 Glyph Description
    public List<byte> GenerateKeypadFontContentGlyphDescriptionBuffer(ulong[] glyphAddressDescriptionTable)
    {
      List<byte> buffer = new List<byte>();

      List<Glyph> glyphsList = _bdfFile.GetGlyphsList();
      for (int i = 0; i < glyphsList.Count; i++)
      {
        // Records where this glyph's record starts inside the returned buffer. The caller passes
        // these values to GenerateKeypadFontContentGlyphAddressBuffer, so the table must be at
        // least as long as the glyph list.
        glyphAddressDescriptionTable[i] = (ulong)buffer.Count;
        Glyph glyph = glyphsList[i];

        //For each glyph
        buffer.Add((byte)glyph.nextGlyphOrigine);
        buffer.Add((byte)glyph.width);
        buffer.Add((byte)glyph.height);
        buffer.Add((byte)glyph.offHor);
        buffer.Add((byte)glyph.offVert);
        // Each bitmap row uses whole bytes: (width-1)/8+1. For example, width 10 and height 12
        // give 2 bytes per row and 24 bytes in total.
        long size = ((glyph.width - 1) / 8 + 1) * glyph.height;
        for (int index = 0; index < size; index++)
        {
          buffer.Add(glyph.bitmaps[index]);
        }
      }

      return buffer;
    }

    /// <summary>
    /// Both values are read one character at a time. The running total is multiplied by ten before
    /// each character's HexaAsciiValueToDecValue result is added, and the result is truncated to
    /// ushort.
    /// </summary>
    public void AddGlyphGroup(string startValue, string stopValue, bool initialValue)
    {
      ushort start = 0;
      for (int i = 0; i < startValue.Length; i++)
      {
        start = (ushort)(start * 10 + BdfFile.HexaAsciiValueToDecValue(startValue[i]));
      }

      ushort stop = 0;
      for (int i = 0; i < stopValue.Length; i++)
      {
        stop = (ushort)(stop * 10 + BdfFile.HexaAsciiValueToDecValue(stopValue[i]));
      }

      _glyphsGroupList.Add(new GlyphGroup(start, stop));
      // Marks every code from start to stop, inclusive. The loop uses int, so a stop of 65535 ends
      // without wrapping. If start is greater than stop, the group is still added but no flag is
      // set.
      for (int i = start; i <= stop; i++)
      {
        _glyphsEncoded[i] = true;
      }

      if (initialValue)
      {
        _initialGlyphsGroupList.Add(new GlyphGroup(start, stop));
      }
    }

    public void RemoveAllGlyphsGroups()
    {
      // Replaces the list rather than clearing it, so a list obtained earlier from GlyphsGroupList
      // keeps its old groups.
      _glyphsGroupList = new List<GlyphGroup>();

      for (int i = 0; i < 65536; i++)
      {
        _glyphsEncoded[i] = false;
      }
    }
  }
}
