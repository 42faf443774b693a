/*
 * Checks the byte layout of generated labels files. A file starts with a 3-byte total length, a
 * language count and a 3-byte offset per language block. Next come a 2-byte key count, a table of
 * 3-byte key offsets and the NUL-terminated ASCII keys. Each language block has a 55-byte
 * description, a 3-byte offset per key relative to the block, and the labels in key order. The
 * Configuration builder supplies languages and texts, and the helpers walk these tables to read
 * keys and label bytes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JaldeMex.Automation.SoMachineBasic.Display.UserLabelsInterfaces;
using Xunit;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Tests
{
    public class LabelsGeneratorTests
    {
        // Code (2), direction (1), name (46), 'S', 'T', version (2) and key count (2).
        private const int LanguageDescriptionSize = 55;

        /// <summary>
        /// Language appends an activated language without checking for repeats. Text finds or adds
        /// the translation for a mnemonic and sets one language's text. Both return the builder so
        /// calls can be chained.
        /// </summary>
        private class Configuration : IUserLabelConfiguration
        {
            public List<UserLabelLanguage> Languages = new List<UserLabelLanguage>();
            public List<UserLabelTranslation> Items = new List<UserLabelTranslation>();

            public IEnumerable<UserLabelLanguage> ActivatedLanguages { get { return Languages; } }

            public IEnumerable<UserLabelTranslation> Translations { get { return Items; } }

            public Configuration Language(LanguageCode code)
            {
                Languages.Add(new UserLabelLanguage { Code = code });
                return this;
            }

            public Configuration Text(string mnemonic, LanguageCode code, string text)
            {
                var item = Items.FirstOrDefault(t => t.Mnemonic.Value == mnemonic);
                if (item == null)
                {
                    item = new UserLabelTranslation { Mnemonic = new Mnemonic { Value = mnemonic } };
                    Items.Add(item);
                }

                item[code] = text;
                return this;
            }
        }

        private static IUmsFileGenerationResult Generate(Configuration configuration, bool isDefaultLabels, uint version = 0x1001)
        {
            var generator = KeypadUmsFileManager.Instance.CreateLabelsUmsFileGenerator();
            generator.Initialize(configuration, version, isDefaultLabels);
            return generator.Generate();
        }

        private static byte[] Data(Configuration configuration, bool isDefaultLabels = false)
        {
            var result = Generate(configuration, isDefaultLabels);
            Assert.True(result.IsSucceeded, string.Join("\n", result.Errors));
            var data = result.GetUmsData();
            // The first 3 bytes of every file must equal its length.
            Assert.Equal(data.Length, Bytes.Read3(data, 0));
            return data;
        }

        private static int KeyTable(byte[] data)
        {
            // Skips the length, the count at index 3, the 3-byte language offsets and the 2-byte
            // key count; with one language the table starts at 9.
            return 4 + 3 * data[3] + 2;
        }

        private static string[] Keys(byte[] data)
        {
            int table = KeyTable(data);
            return Enumerable.Range(0, Bytes.Read2(data, table - 2))
                .Select(i => Bytes.Read3(data, table + 3 * i))
                .Select(offset => Encoding.ASCII.GetString(data, offset, System.Array.IndexOf(data, (byte)0, offset) - offset))
                .ToArray();
        }

        private static int LanguageBlock(byte[] data, int language)
        {
            return Bytes.Read3(data, 4 + 3 * language);
        }

        // Offset of a label, from its language block's pointer table.
        private static int LabelOffset(byte[] data, int language, int key)
        {
            int block = LanguageBlock(data, language);
            // Label offsets in a block's pointer table are relative to the start of the block.
            return block + Bytes.Read3(data, block + LanguageDescriptionSize + 3 * key);
        }

        private static byte[] LabelBytes(byte[] data, int language, int key, int length)
        {
            return data.Skip(LabelOffset(data, language, key)).Take(length).ToArray();
        }

        private static byte[] Ascii(byte header, string text)
        {
            // Builds expected label bytes: the header byte, then the text in code page 1252 at one
            // byte per character.
            return new[] { header }.Concat(Encoding.GetEncoding(1252).GetBytes(text)).ToArray();
        }

        [Fact]
        public void UserLabels_HoldEveryLanguageBlock()
        {
            var data = Data(new Configuration()
                .Language(LanguageCode.English).Language(LanguageCode.French)
                .Text("STOP", LanguageCode.English, "Stop").Text("STOP", LanguageCode.French, "Arr\u00EAt")
                .Text("START", LanguageCode.English, "Start").Text("START", LanguageCode.French, "D\u00E9marrer"));

            Assert.Equal(2, data[3]);
            // Keys sort ordinally. User mnemonics take "C#", and each activated language adds an
            // "LLANG#LNG" key with its index, so key 2 here is the first language's name.
            Assert.Equal(new[] { "C#START", "C#STOP", "LLANG#LNG0", "LLANG#LNG1" }, Keys(data));
            var names = new[] { "English", "Fran\u00E7ais" };
            for (int language = 0; language < 2; language++)
            {
                int block = LanguageBlock(data, language);
                Assert.Equal(new[] { "EN", "FR" }[language], Encoding.ASCII.GetString(data, block, 2));
                Assert.Equal(0, data[block + 2]);
                // Language names are big-endian UTF-16 in 46 bytes, padded with NULs to 23
                // characters.
                Assert.Equal(names[language].PadRight(23, '\0'), Encoding.BigEndianUnicode.GetString(data, block + 3, 46));
                // These are 'S', 'T', label format version 1.0, then the key count 4.
                Assert.Equal(new byte[] { (byte)'S', (byte)'T', 1, 0, 0, 4 }, data.Skip(block + 49).Take(6));
                // The language name key holds the same text in every block. 0x87 is the flag 0x80
                // plus the length 7.
                Assert.Equal(Ascii(0x87, "English"), LabelBytes(data, language, 2, 8));
            }

            Assert.Equal(Ascii(0x85, "Start"), LabelBytes(data, 0, 0, 6));
            Assert.Equal(Ascii(0x85, "Arr\u00EAt"), LabelBytes(data, 1, 1, 6));
            Assert.Equal(new byte[] { (byte)'S', (byte)'T', 0x10, 0x01 }, data.Skip(data.Length - 4));
        }

        [Fact]
        public void DefaultLabels_KeysCarrySystemPrefix()
        {
            var data = Data(new Configuration().Language(LanguageCode.English).Text("START", LanguageCode.English, "Start"), true);

            // Default labels prefix mnemonics with "X#", which sorts after the language key, so
            // START moves to index 1.
            Assert.Equal(new[] { "LLANG#LNG0", "X#START" }, Keys(data));
            Assert.Equal(Ascii(0x85, "Start"), LabelBytes(data, 0, 1, 6));
        }

        [Fact]
        public void LabelText_IsOneFlaggedByteOrTwoBigEndianBytesPerCharacter()
        {
            var data = Data(new Configuration()
                .Language(LanguageCode.Chinese)
                .Text("A", LanguageCode.Chinese, "\u00FFa").Text("B", LanguageCode.Chinese, "\u5F00a"));

            // Every character is at most 0xFF, so the header is 0x80 plus the count 2, and each
            // character takes one byte.
            Assert.Equal(new byte[] { 0x82, 0xFF, (byte)'a' }, LabelBytes(data, 0, 0, 3));
            // A character above 0xFF drops the flag, and every character, 'a' included, takes two
            // big-endian bytes.
            Assert.Equal(new byte[] { 0x02, 0x5F, 0x00, 0x00, (byte)'a' }, LabelBytes(data, 0, 1, 5));
        }

        [Fact]
        public void MissingTranslation_GivesAnEmptyEntryInThatLanguage()
        {
            var data = Data(new Configuration()
                .Language(LanguageCode.English).Language(LanguageCode.German)
                .Text("A", LanguageCode.English, "Go").Text("B", LanguageCode.German, "Los"));

            Assert.Equal(new[] { "C#A", "C#B", "LLANG#LNG0", "LLANG#LNG1" }, Keys(data));
            // An absent text gives 0x80 alone: flagged, with length 0.
            Assert.Equal(new byte[] { 0x80 }, LabelBytes(data, 0, 1, 1));
            Assert.Equal(new byte[] { 0x80 }, LabelBytes(data, 1, 0, 1));
            // The empty entry takes one byte, so the next label starts right after it.
            Assert.Equal(LabelOffset(data, 1, 0) + 1, LabelOffset(data, 1, 1));
        }

        [Fact]
        public void RightToLeftLanguage_SetsTheDirectionFlag()
        {
            var data = Data(new Configuration().Language(LanguageCode.Arabic).Text("A", LanguageCode.Arabic, "\u0627"));

            int block = LanguageBlock(data, 0);
            // Arabic gets direction byte 1 after its code; the English block has 0 there.
            Assert.Equal(new byte[] { (byte)'A', (byte)'R', 1 }, data.Skip(block).Take(3));
        }

        [Fact]
        public void OffsetTables_PointAtTheKeysAndAtEachLabel()
        {
            var data = Data(new Configuration()
                .Language(LanguageCode.English).Language(LanguageCode.Spanish)
                .Text("A", LanguageCode.English, "One").Text("A", LanguageCode.Spanish, "Uno"));
            int table = KeyTable(data);

            // Keys follow their table, each after the previous one's NUL.
            Assert.Equal(new[] { table + 9, table + 13, table + 24 }, Enumerable.Range(0, 3).Select(i => Bytes.Read3(data, table + 3 * i)));
            // The last key, also 11 bytes, ends at +35, where the first language block begins.
            Assert.Equal(table + 35, LanguageBlock(data, 0));
            // Labels follow the pointer table of their language block, one after another.
            int labels = LanguageBlock(data, 0) + LanguageDescriptionSize + 9;
            // Three 3-byte pointers follow the 55-byte description. "One" with its header takes 4
            // bytes and "English" takes 8, which gives +4 and +12.
            Assert.Equal(new[] { labels, labels + 4, labels + 12 }, Enumerable.Range(0, 3).Select(k => LabelOffset(data, 0, k)));
            // The third label is 8 bytes, so the second block starts at +20.
            Assert.Equal(labels + 20, LanguageBlock(data, 1));
            Assert.Equal(Ascii(0x83, "Uno"), LabelBytes(data, 1, 0, 4));
        }

        [Fact]
        public void NoActivatedLanguage_EndsWithTheDefaultId()
        {
            var data = Data(new Configuration().Text("A", LanguageCode.English, "One"));

            // With no activated language the count is 0, and the file ends with the default id
            // instead of one built from the version.
            Assert.Equal(0, data[3]);
            Assert.Equal(Constants.DefaultUmsFileDataId, data.Skip(data.Length - 4));
        }

        [Fact]
        public void Generate_OddVersionDigits_WritesTwoVersionBytes()
        {
            var result = Generate(new Configuration().Language(LanguageCode.English).Text("A", LanguageCode.English, "One"), false, 0x1);

            Assert.True(result.IsSucceeded, string.Join("\n", result.Errors));
            // Version 0x1 is padded to two bytes: 0x00 and 0x01.
            Assert.Equal(new byte[] { (byte)'S', (byte)'T', 0x00, 0x01 }, result.GetUmsData().Skip(result.GetUmsDataIdPosition()));
        }
    }
}
