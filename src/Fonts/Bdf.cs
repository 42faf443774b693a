using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.Log;
using JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Fonts
{
    /// <summary>BDF file class</summary>
    internal class BdfFile
    {
        #region Fields

        private ILogger _logger = null;

        /// <summary>BDF file name</summary>
        private string _bdfFileName;

        /// <summary>Bounding box informations</summary>
        private BoundingBox _boundingBox;

        /// <summary>Glyph informations (temporary)</summary>
        private Glyph _glyph;

        /// <summary>Glyph list</summary>
        private List<Glyph> _glyphList;

        /// <summary>Array providing the state of a glyph : TRUE glyph has been found in the BDF, otherwise FALSE</summary>
        private bool[] _glyphInBdf;

        #endregion Fields
        /// <summary>
        /// Only stores the name; nothing is read until Load. The presence map has one entry per
        /// 16-bit code, 0 to 65535.
        /// </summary>
        public BdfFile(string filename)
        {
            _logger = LoggerManager.Get("BdfFile");
            _bdfFileName = filename;
            // A 10 by 10 box with no offset remains when the file has no FONTBOUNDINGBOX line or
            // that line does not parse.
            _boundingBox = new BoundingBox(10, 10, 0, 0);
            _glyph = null;
            _glyphList = new List<Glyph>();

            // Init all glyph values to FALSE
            _glyphInBdf = new bool[65536];
            for (int i = 0; i < 65536; i++)
            {
                _glyphInBdf[i] = false;
            }
        }

        #region Methods

        /// <summary>Get the BDF bounding box</summary>
        /// <returns>Bounding box informations</returns>
        public BoundingBox GetBoundingBox()
        {
            // Returns the box held by this file, so changes made by the caller affect it.
            return _boundingBox;
        }

        /// <summary>Get the glyph list</summary>
        /// <returns>Glyph list</returns>
        public List<Glyph> GetGlyphsList()
        {
            // Returns the list held by this file; glyphs appear in file order and only for the
            // selected codes.
            return _glyphList;
        }

        /// <summary>Get state of a glyph</summary>
        /// <param name="glyphNumber">Glyph number</param>
        /// <returns>Glyph state</returns>
        public bool GetGlyphInBdf(int glyphNumber)
        {
            // glyphNumber must be between 0 and 65535, otherwise indexing throws.
            return _glyphInBdf[glyphNumber];
        }

        /// <summary>Load the BDF file</summary>
        /// <param name="glyphsToBeEncoded">List of glyph to be encoded in the BDF file</param>
        /// <returns>True if file loaded, otherwise false</returns>
        /// <remarks>
        /// The file is loaded line by line and split into sub areas to extract informations :
        /// bounding box / character name / character encoding / character bitmaps / ...
        /// </remarks>
        public bool Load(bool[] glyphsToBeEncoded)
        {
            // The result only tells whether the file could be opened. The try covers opening only,
            // so errors while parsing lines reach the caller.
            bool isFoundBdf = false;

            StreamReader sr = null;
            try
            {
                // Check that the file name is valid and exist
                if (!string.IsNullOrEmpty(_bdfFileName))
                {
                    // The name is resolved against the configured fonts directory. A rooted name
                    // is used as it stands, because Path.Combine returns it unchanged.
                    string bdfFilePath = System.IO.Path.Combine(ConfigurationAccessor.Instance.GetFontsDirectory(), _bdfFileName);

                    // Check if file exist
                    if (System.IO.File.Exists(bdfFilePath))
                    {
                        sr = new StreamReader(bdfFilePath);
                        isFoundBdf = true;
                    }
                    else
                    {
                        _logger.LogError("Unable to read : " + bdfFilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception while opening is logged, and Load returns false because isFoundBdf
                // is still unset.
                _logger.LogError("Cant read BDF : " + ex.Message);
            }

            // Check if the file is open
            if (sr != null)
            {
                string buffer;

                // Glyph bitmap data flag
                bool flagGlyphBitmapData = false;

                // The reader is closed even when a line fails to parse.
                try
                {
                    //read the file
                    while ((buffer = sr.ReadLine()) != null)
                    {
                        // Remove empty line
                        if ((buffer.Length > 0) && (!buffer.Contains("STARTFONT")))
                        {
                            // Extract analyse : Bounding box informations
                            if (buffer.Contains("FONTBOUNDINGBOX"))
                            {
                                AnalyzeBoundingBox(buffer);
                            }
                            // Extract analyse : Glyph starting information
                            else if (buffer.Contains("STARTCHAR"))
                            {
                                AnalyzeStartChar(buffer, glyphsToBeEncoded);
                            }
                            // Extract analyse : Glyph encoding information
                            else if (buffer.Contains("ENCODING"))
                            {
                                // Header lines such as CHARSET_ENCODING also land here. They change
                                // nothing because _glyph is null outside a selected glyph.
                                AnalyzeGlyphEncoding(buffer);
                            }
                            // Extract analyse : Glyph swidth information
                            else if (buffer.Contains("SWIDTH"))
                            {
                                AnalyzeGlyphSwidth(buffer);
                            }
                            // Extract analyse : Glyph dwidth information
                            else if (buffer.Contains("DWIDTH"))
                            {
                                AnalyzeGlyphDwidth(buffer);
                            }
                            // Extract analyse : Glyph BBX information
                            else if (buffer.Contains("BBX"))
                            {
                                AnalyzeGlyphBbx(buffer);
                            }
                            else if (buffer.Contains("BITMAP"))
                            {
                                // Every non-keyword line from here to ENDCHAR is taken as one bitmap
                                // row.
                                flagGlyphBitmapData = true;
                            }
                            // Extract analyse : Glyph end information
                            else if (buffer.Contains("ENDCHAR"))
                            {
                                // The flag is cleared even for unselected glyphs, so their rows are
                                // never read as data of the next glyph.
                                AnalyzeEndChar(buffer);
                                flagGlyphBitmapData = false;
                            }
                            else if (buffer.Contains("ENDFONT"))
                            {
                            }
                            // Extract analyse : Glyph bitmap datas
                            else
                            {
                                if (flagGlyphBitmapData)
                                {
                                    AnalyzeGlyphBitmapData(buffer);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    sr.Close();
                }
            }

            return isFoundBdf;
        }

        /// <summary>Analyze the bounding box information</summary>
        /// <param name="buffer">Bounding box information</param>
        private void AnalyzeBoundingBox(string buffer)
        {
            short width = 0;
            short height = 0;
            short offHor = 0;
            short offVert = 0;

            // Splits on single spaces. Doubled spaces give empty fields, which fail conversion and
            // keep the previous box.
            string[] tabSplit = buffer.Split(' ');
            try
            {
                if (tabSplit.Length >= 5)
                {
                    // Values outside the short range throw OverflowException, which this catch
                    // does not handle.
                    width = Convert.ToInt16(tabSplit[1], CultureInfo.InvariantCulture);
                    height = Convert.ToInt16(tabSplit[2], CultureInfo.InvariantCulture);
                    offHor = Convert.ToInt16(tabSplit[3], CultureInfo.InvariantCulture);
                    offVert = Convert.ToInt16(tabSplit[4], CultureInfo.InvariantCulture);

                    // The box is replaced only when all four numbers parse.
                    _boundingBox = new BoundingBox(width, height, offHor, offVert);
                }
            }
            catch (System.FormatException)
            {
                // Dont handle exceptions.
            }
        }

        /// <summary>Analyze the character starting information</summary>
        /// <param name="buffer">Character starting information</param>
        /// <param name="glyphsToBeEncoded">List of glyph to be encoded in the BDF file</param>
        private void AnalyzeStartChar(string buffer, bool[] glyphsToBeEncoded)
        {
            string[] tabSplit = buffer.Split(' ');
            // The glyph name, not the ENCODING line, decides the code: "STARTCHAR 00E9" gives 0xE9
            // = 233. A line without a name makes this index throw.
            string glyphName = tabSplit[1];

            ushort encoding = 0;
            for (int i = 0; i < glyphName.Length; i++)
            {
                // Non-hex characters count as 0, and digits beyond four wrap in the ushort, e.g.
                // "10041" gives 0x0041.
                encoding = (ushort)(encoding * 16 + HexaAsciiValueToDecValue(glyphName[i]));
            }

            // Check if the glyph need to be encoded
            if (glyphsToBeEncoded[encoding])
            {
                // The code from the name stays when the ENCODING line gives none.
                _glyph = new Glyph(glyphName) { encoding = encoding };
            }

            // Report to BDF that a glyph has been found
            _glyphInBdf[encoding] = true;
        }

        /// <summary>Analyze the character encoding information</summary>
        /// <param name="buffer">Character encoding information</param>
        private void AnalyzeGlyphEncoding(string buffer)
        {
            string[] tabSplit = buffer.Split(' ');

            if ((tabSplit.Length > 0) && (_glyph != null))
            {
                // The ENCODING value is read as decimal and must lie between -1 and 65535. It is
                // stored on the glyph but does not affect selection; -1, the BDF mark of a glyph
                // without a standard code, keeps the code taken from the glyph name.
                int value = Convert.ToInt32(tabSplit[1], CultureInfo.InvariantCulture);
                if (value != -1)
                {
                    _glyph.encoding = Convert.ToUInt16(value);
                }
            }
        }

        /// <summary>Analyze the character swidth information</summary>
        /// <param name="buffer">Character swidth information</param>
        private void AnalyzeGlyphSwidth(string buffer)
        {
            string[] tabSplit = buffer.Split(' ');
            if ((tabSplit.Length > 0) && (_glyph != null))
            {
                // SWIDTH lands in width. A later BBX line overwrites it, and the bitmap byte count
                // uses whichever value is current when the rows are read.
                _glyph.width = Convert.ToInt16(tabSplit[1], CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Analyze the character dwidth information</summary>
        /// <param name="buffer">Character dwidth information</param>
        private void AnalyzeGlyphDwidth(string buffer)
        {
            string[] tabSplit = buffer.Split(' ');
            if ((tabSplit.Length > 0) && (_glyph != null))
            {
                // Only the x stride of DWIDTH is kept; the y value is ignored.
                _glyph.nextGlyphOrigine = Convert.ToInt16(tabSplit[1], CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Analyze the character bbx information</summary>
        /// <param name="buffer">Character bbx information</param>
        private void AnalyzeGlyphBbx(string buffer)
        {
            short width = 0;
            short height = 0;
            short offHor = 0;
            short offVert = 0;

            string[] tabSplit = buffer.Split(' ');
            try
            {
                // All four glyph fields are set only when every number parses.
                if ((tabSplit.Length >= 5) && (_glyph != null))
                {
                    width = Convert.ToInt16(tabSplit[1], CultureInfo.InvariantCulture);
                    height = Convert.ToInt16(tabSplit[2], CultureInfo.InvariantCulture);
                    offHor = Convert.ToInt16(tabSplit[3], CultureInfo.InvariantCulture);
                    offVert = Convert.ToInt16(tabSplit[4], CultureInfo.InvariantCulture);

                    _glyph.width = width;
                    _glyph.height = height;
                    _glyph.offHor = offHor;
                    _glyph.offVert = offVert;
                }
            }
            catch (System.FormatException)
            {
                // Dont handle exceptions.
            }
        }

        /// <summary>Analyze the character ending information</summary>
        /// <param name="buffer">Character ending information</param>
        private void AnalyzeEndChar(string buffer)
        {
            if (_glyph != null)
            {
                // Only selected glyphs are kept, in file order. Clearing _glyph stops later lines
                // from changing a finished glyph.
                _glyphList.Add(_glyph);
                _glyph = null;
            }
        }

        /// <summary>Analyze the character pixel value information</summary>
        /// <param name="buffer">Character pixel value information</param>
        private void AnalyzeGlyphBitmapData(string buffer)
        {
            if (_glyph != null)
            {
                int bitmapsNumberByLine = 0;
                if (_glyph.width != 0)
                {
                    // Bytes per row is the width rounded up to whole bytes: width 4 gives 1, 8
                    // gives 1, 9 gives 2. Width 0 stores no bytes.
                    bitmapsNumberByLine = ((_glyph.width - 1) / 8) + 1;
                }

                // Get pixel value with a step of 2 (only if pixel value is not null)
                for (int x = 0; x < (2 * bitmapsNumberByLine); x += 2)
                {
                    // Rows are appended in order, so a glyph of height 3 and width 9 stores 6
                    // bytes.
                    _glyph.bitmaps.Add((byte)((HexaAsciiValueToDecValue(buffer[x]) * 16) + (HexaAsciiValueToDecValue(buffer[x + 1]))));
                }
            }
        }

        /// <summary>Convert a hexadecimal ASCII value into a decimal value</summary>
        /// <param name="valueHexAscii">Hexadecimal ASCII value</param>
        /// <returns>Decimal value</returns>
        public static byte HexaAsciiValueToDecValue(char valueHexAscii)
        {
            //Init return value
            byte returnValue = 0;

            // Check hexadecimal ASCII value
            switch (valueHexAscii)
            {
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    // Digit value, e.g. '7' gives 7.
                    returnValue = (byte)(valueHexAscii - '0');
                    break;
                case 'a':
                case 'b':
                case 'c':
                case 'd':
                case 'e':
                case 'f':
                    // Lowercase and uppercase give the same value, e.g. 'c' and 'C' both give 12.
                    returnValue = (byte)(valueHexAscii - 'a' + 10);
                    break;
                case 'A':
                case 'B':
                case 'C':
                case 'D':
                case 'E':
                case 'F':
                    returnValue = (byte)(valueHexAscii - 'A' + 10);
                    break;
                default:
                    // Any other character, including a space, gives 0 instead of an error.
                    break;
            }

            return returnValue;
        }

        #endregion Methods
    }


    /// <summary>Fonts bounding box class</summary>
    internal class BoundingBox
    {
        #region Fields

        /// <summary>Bounding box overall width in pixels</summary>
        public short width;

        /// <summary>Bounding box height in pixels</summary>
        public short height;

        /// <summary>Horizontal offset of the lower left pixel from the Character Origin (Glyph origin)</summary>
        public short offHor;

        /// <summary>Vertical offset of the lower left pixel from the Character Origin (Glyph origin)</summary>
        public short offVert;

        #endregion Fields

        #region Constructors

        public BoundingBox(short width, short height, short offHor, short offVert)
        {
            this.width = width;
            this.height = height;
            this.offHor = offHor;
            this.offVert = offVert;
        }

        #endregion Constructors
    }


    /// <summary>
    /// Bitmap glyph class
    /// <para><c>STARTCHAR</c>  StartChar_8 - Creates a new glyph and specifies its name as 8</para>
    /// <para><c>ENCODING</c>   ENCODING_56 - Specifies the character encoding as 56</para>
    /// <para><c>SWIDTH</c>     SWIDTH_26 - Specifies a width stride of 26 (scalable width)</para>
    /// <para><c>DWIDTH</c>     DWIDTH_4 - Specifies a width stride of 4 (pixels)</para>
    /// <para><c>BBX</c>        BBX_4x3_0_0 - glyph bitmap is 4 x 3 with no offset</para>
    /// <para><c>BITMAP</c>     BITMAP_d0d0d0d0 - Starts the bitmap data.</para>
    ///                         BITMAP_d0d0d0d0 - Bitmap data for the first glyph row.
    ///                         BITMAP_d0d0d0d0 - Bitmap data for the second glyph row.
    ///                         BITMAP_d0d0d0d0 - Bitmap data for the third glyph row.
    /// <para><c>ENDCHAR</c>    ENDCHAR - Designates the end of the glyph.</para>
    /// </summary>
    internal class Glyph
    {
        #region Fields

        /// <summary>FONT name</summary>
        public string name;

        /// <summary>FONT encoding name</summary>
        public ushort encoding;

        /// <summary>FONT next glypg origine increment</summary>
        public short nextGlyphOrigine;

        /// <summary>FONT bounding box : overall width in pixels</summary>
        public short width;

        /// <summary>FONT bounding box : height in pixels</summary>
        public short height;

        /// <summary>FONT bounding box : horizontal offset of the lower left pixel from the font origin</summary>
        public short offHor;

        /// <summary>FONT bounding box : vertical offset of the lower left pixel from the font origin</summary>
        public short offVert;

        /// <summary>FONT bitmap data list</summary>
        public List<byte> bitmaps;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Every metric starts at zero, so a glyph without a BBX line keeps width 0 and stores no
        /// bitmap bytes.
        /// </summary>
        public Glyph(string glyphName)
        {
            name = glyphName;
            encoding = 0;
            nextGlyphOrigine = 0;
            width = 0;
            height = 0;
            offVert = 0;
            offHor = 0;
            bitmaps = new List<byte>();
        }

        #endregion Constructors
    }
}
