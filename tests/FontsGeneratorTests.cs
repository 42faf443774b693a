/*
 * Checks the byte layout of generated fonts files and the BDF reading behind it. A file starts
 * with a 3-byte big-endian total length and a font count, followed by a 3-byte offset per font.
 * Each font holds a 58-byte description ending in its glyph count, then a glyph block table, then
 * 3-byte glyph addresses relative to the font, then the glyph descriptions. The helpers find these
 * parts for a font index. Most tests generate through the manager with version 0x1001; two drive
 * FontGeneration directly from temporary BDF files.
 */
using System.IO;
using System.Linq;
using JaldeMex.Automation.SoMachineBasic.Common.CommonUtility.FileVerification;
using JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Fonts;
using Xunit;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Tests
{
    public class FontsGeneratorTests
    {
        private const int FontDescriptionSize = 58;

        /// <summary>
        /// The id comparison runs from GetUmsDataIdPosition to the end, so the 4-byte id must close
        /// the file.
        /// </summary>
        private static byte[] Generate(bool isDefaultFonts, bool insertCrc16, params char[] characters)
        {
            var generator = KeypadUmsFileManager.Instance.CreateFontsUmsFileGenerator();
            generator.Initialize(characters, 0x1001, isDefaultFonts);
            var result = generator.Generate(insertCrc16);
            Assert.True(result.IsSucceeded, string.Join("\n", result.Errors));
            Assert.Equal(new byte[] { (byte)'S', (byte)'T', 0x10, 0x01 }, result.GetUmsData().Skip(result.GetUmsDataIdPosition()).ToArray());
            return result.GetUmsData();
        }

        private static int FontStart(byte[] data, int font)
        {
            // Font offsets follow the 3-byte length and the count byte, 3 bytes each, so font 1's
            // offset is at bytes 7 to 9.
            return Bytes.Read3(data, 4 + 3 * font);
        }

        private static int GlyphCount(byte[] data, int font)
        {
            return Bytes.Read2(data, FontStart(data, font) + FontDescriptionSize - 2);
        }

        // Start of the glyph block table of a font, which begins with the block count.
        private static int BlockTable(byte[] data, int font)
        {
            return FontStart(data, font) + FontDescriptionSize;
        }

        [Fact]
        public void DefaultFonts_HoldMandatoryAndRequestedCharacters()
        {
            var data = Generate(true, false, 'A', '\u00E9');

            Assert.Equal(data.Length, Bytes.Read3(data, 0));
            Assert.Equal(4, data[3]);
            // 95 is the printable range 0x20 to 0x7E. Fonts 1 and 2 add only é, since 'A' is
            // already mandatory.
            Assert.Equal(new[] { 95, 96, 96, 0 }, Enumerable.Range(0, 4).Select(f => GlyphCount(data, f)));
            // Huge is unused, so only its bounding box reaches the file.
            Assert.Equal(new byte[] { 10, 20, 0, unchecked((byte)-4) }, data.Skip(FontStart(data, 3) + 52).Take(4));
        }

        [Fact]
        public void UserFonts_HoldOnlyTheNonMandatoryCharacters()
        {
            var data = Generate(false, false, 'A', '\u00E9');

            Assert.Equal(data.Length, Bytes.Read3(data, 0));
            // Only é lies outside the mandatory range, so each of user fonts 1 and 2 holds one
            // glyph.
            Assert.Equal(new[] { 0, 1, 1, 0 }, Enumerable.Range(0, 4).Select(f => GlyphCount(data, f)));
            foreach (var font in new[] { 1, 2 })
            {
                int table = BlockTable(data, font);
                // The block count is 1, then the block's first code 0x00E9, its glyph count 1 and
                // its first glyph index 0.
                Assert.Equal(new byte[] { 0, 1, 0x00, 0xE9, 0, 1, 0, 0 }, data.Skip(table).Take(8));
            }
        }

        [Fact]
        public void GlyphBlocks_SplitAtGapsAndAddressByGlyphIndex()
        {
            var data = Generate(true, false, '\u00E9', '\u00EB');
            int table = BlockTable(data, 1);

            // 0xEA is absent, so é and ë form separate blocks. The last field of each entry is the
            // running glyph index: 0, then 95 after the ASCII block, then 96.
            Assert.Equal(
                new byte[]
                {
                    0, 3,
                    0x00, 0x20, 0, 95, 0, 0,
                    0x00, 0xE9, 0, 1, 0, 95,
                    0x00, 0xEB, 0, 1, 0, 96
                },
                data.Skip(table).Take(20));
        }

        [Fact]
        public void GlyphAddresses_PointAtEachGlyphDescription()
        {
            var data = Generate(false, false, '\u00E9', '\u00EB');
            int fontStart = FontStart(data, 1);
            // Skips the block count and two 6-byte block entries to reach the glyph address table.
            int addresses = BlockTable(data, 1) + 2 + 6 * 2;
            // The expected rows are the 10 hex lines after BITMAP of character 00EB in
            // Standard.bdf in the fonts directory.
            var rows = File.ReadAllLines(Path.Combine(ConfigurationAccessor.Instance.GetFontsDirectory(), "Standard.bdf"))
                .SkipWhile(l => l != "STARTCHAR 00EB").SkipWhile(l => l != "BITMAP").Skip(1).Take(10)
                .Select(l => System.Convert.ToByte(l, 16));

            int first = fontStart + Bytes.Read3(data, addresses);
            int second = fontStart + Bytes.Read3(data, addresses + 3);
            // Addresses are relative to the font start, and the first description follows the two
            // 3-byte addresses.
            Assert.Equal(addresses + 6, first);
            // DWIDTH, BBX width, height and offsets, then one byte per row.
            Assert.Equal(new byte[] { 6, 6, 10, 0, unchecked((byte)-2) }, data.Skip(second).Take(5));
            Assert.Equal(rows, data.Skip(second + 5).Take(10));
            // A description is 5 header bytes plus one byte per row, so é's 10 rows make 15 bytes.
            Assert.Equal(first + 15, second);
        }

        [Fact]
        public void GlyphRows_ArePaddedToWholeBytes()
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "STARTFONT 2.1", "FONTBOUNDINGBOX 10 2 0 0", "CHARS 1",
                "STARTCHAR 0041", "ENCODING 65", "DWIDTH 11 0", "BBX 10 2 0 0", "BITMAP", "FFC0", "8040", "ENDCHAR",
                "ENDFONT"
            });
            var font = new FontGeneration(path, "Test", "ST", "1001");
            font.AddGlyphGroup("65", "65", true);
            font.GenerateKeypadFontDescriptionBuffer();

            var description = font.GenerateKeypadFontContentGlyphDescriptionBuffer(new ulong[1]);

            // DWIDTH 11, BBX 10 by 2 at offsets 0 and 0, then each 10-pixel row as two bytes: FF
            // C0 and 80 40.
            Assert.Equal(new byte[] { 11, 10, 2, 0, 0, 0xFF, 0xC0, 0x80, 0x40 }, description);
            File.Delete(path);
        }

        [Fact]
        public void Crc16_FillsTheSlotBeforeTheIdOnlyWhenAsked()
        {
            var plain = Generate(false, false, '\u00E9');
            var withCrc = Generate(false, true, '\u00E9');
            // The CRC takes the two bytes just before the 4-byte id.
            int crcIndex = withCrc.Length - 6;

            Assert.Equal(plain.Length + 2, withCrc.Length);
            Assert.Equal(withCrc.Length, Bytes.Read3(withCrc, 0));
            // Bytes from index 3 up to the CRC slot match. The first 3 bytes hold the total
            // length, which grows by 2.
            Assert.Equal(plain.Skip(3).Take(crcIndex - 3), withCrc.Skip(3).Take(crcIndex - 3));
            // The CRC covers every byte before its slot, including the length header.
            Assert.Equal(CrcCalculator.ComputeCrc16InBytes(withCrc, crcIndex), withCrc.Skip(crcIndex).Take(2));
        }

        [Fact]
        public void BdfFile_MissingFileKeepsDefaultBoxAndLoadSkipsGlyphsNotAsked()
        {
            var missing = new BdfFile("Missing.bdf");
            // Load returns false for a file it cannot find, and the bounding box stays at its 10
            // by 10 default.
            Assert.False(missing.Load(new bool[65536]));
            var box = missing.GetBoundingBox();
            Assert.Equal(new short[] { 10, 10, 0, 0 }, new[] { box.width, box.height, box.offHor, box.offVert });

            // The wanted flags are indexed by 16-bit character code.
            var wanted = new bool[65536];
            wanted['A'] = true;
            var standard = new BdfFile("Standard.bdf");
            Assert.True(standard.Load(wanted));
            Assert.Equal(new ushort[] { 'A' }, standard.GetGlyphsList().Select(g => g.encoding));
            // GetGlyphInBdf is true for a glyph the file holds even when Load did not keep it.
            Assert.True(standard.GetGlyphInBdf('B'));
            Assert.False(standard.GetGlyphInBdf(0x100));
        }

        [Fact]
        public void BdfFile_UnencodedGlyphKeepsTheCodeOfItsName()
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "STARTFONT 2.1", "FONTBOUNDINGBOX 8 1 0 0", "CHARS 2",
                "STARTCHAR 0041", "ENCODING -1", "DWIDTH 8 0", "BBX 8 1 0 0", "BITMAP", "FF", "ENDCHAR",
                "STARTCHAR 0042", "ENCODING 66", "DWIDTH 8 0", "BBX 8 1 0 0", "BITMAP", "81", "ENDCHAR",
                "ENDFONT"
            });
            var font = new FontGeneration(path, "Test", "ST", "1001");
            // The first glyph has ENCODING -1 and takes code 0x41 from its STARTCHAR name.
            font.AddGlyphGroup("65", "66", true);
            font.GenerateKeypadFontDescriptionBuffer();
            int blocks = 0;

            // One block of two glyphs that starts at 'A'.
            Assert.Equal(new byte[] { 0, 1, 0, 0x41, 0, 2, 0, 0 }, font.GenerateKeypadFontContentGlyphBlockBuffer(ref blocks));
            File.Delete(path);
        }

        [Fact]
        public void Generate_OddVersionDigits_WritesTwoVersionBytes()
        {
            var generator = KeypadUmsFileManager.Instance.CreateFontsUmsFileGenerator();
            // 0x123 has three hex digits, yet the id still gets two version bytes: 0x01 and 0x23.
            generator.Initialize(new[] { 'A' }, 0x123, true);

            var result = generator.Generate(true);

            Assert.True(result.IsSucceeded, string.Join("\n", result.Errors));
            var data = result.GetUmsData();
            Assert.Equal(new byte[] { (byte)'S', (byte)'T', 0x01, 0x23 }, data.Skip(result.GetUmsDataIdPosition()));
            Assert.Equal(CrcCalculator.ComputeCrc16InBytes(data, data.Length - 6), data.Skip(data.Length - 6).Take(2));
        }
    }
}
