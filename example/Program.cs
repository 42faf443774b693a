/*
 * Turns LANGUAGE:MNEMONIC=TEXT arguments into a label configuration and writes four UMS files from
 * it: default fonts, user fonts, default labels and user labels. Main parses the hex version and
 * passes each label to LabelConfiguration.Add. The distinct characters that Add collects drive the
 * fonts generators, and the configuration itself drives the labels generators. Each generator
 * comes from the KeypadUmsFileManager singleton and must be initialized before Generate. Write
 * saves a successful result or prints its errors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using JaldeMex.Automation.SoMachineBasic.Display.UserLabelsInterfaces;
using JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsExample
{
    /// <summary>
    /// Writes the default and user fonts and labels files of the labels given on the command line.
    /// </summary>
    internal static class Program
    {
        #region Methods

        /// <summary>
        /// Exit code 2 means fewer than three arguments, a version that is not hex, or a label that
        /// Add rejects. All stops at the first rejected label, so the labels after it are never
        /// parsed.
        /// </summary>
        private static int Main(string[] args)
        {
            // The short-circuited || may skip TryParse, so version needs a value to be definitely
            // assigned.
            uint version = 0;
            var configuration = new LabelConfiguration();
            if (args.Length < 3
                || !uint.TryParse(args[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out version)
                || !args.Skip(2).All(configuration.Add))
            {
                Console.Error.WriteLine("Usage: KeypadUmsExample OUTPUT_DIR VERSION LABEL...");
                // HexNumber takes no 0x prefix: 1001 parses to 0x1001, which ends the file id as
                // the bytes 0x10 and 0x01.
                Console.Error.WriteLine("  VERSION  hex, for example 1001");
                Console.Error.WriteLine("  LABEL    LANGUAGE:MNEMONIC=TEXT, LANGUAGE one of " + string.Join(", ", Enum.GetNames(typeof(LanguageCode))));
                return 2;
            }

            // Creates any missing parent directories and leaves an existing directory as it is.
            Directory.CreateDirectory(args[0]);
            // One array of the distinct characters, in first-seen order, serves both fonts files.
            var characters = configuration.Characters.ToArray();
            // The non-short-circuit & runs all four generations and writes, so each file reports
            // its own result even after an earlier one fails.
            bool succeeded = Write(args[0], "DefaultFonts.ums", GenerateFonts(characters, version, true))
                & Write(args[0], "UserFonts.ums", GenerateFonts(characters, version, false))
                & Write(args[0], "DefaultLabels.ums", GenerateLabels(configuration, version, true))
                & Write(args[0], "UserLabels.ums", GenerateLabels(configuration, version, false));
            return succeeded ? 0 : 1;
        }

        /// <summary>
        /// With isDefaultFonts true the fonts also hold the printable ASCII range; with false they
        /// hold only the requested characters outside it. The true passed to Generate asks for a
        /// CRC-16 before the file id.
        /// </summary>
        private static IUmsFileGenerationResult GenerateFonts(char[] characters, uint version, bool isDefaultFonts)
        {
            var generator = KeypadUmsFileManager.Instance.CreateFontsUmsFileGenerator();
            generator.Initialize(characters, version, isDefaultFonts);
            return generator.Generate(true);
        }

        private static IUmsFileGenerationResult GenerateLabels(IUserLabelConfiguration configuration, uint version, bool isDefaultLabels)
        {
            var generator = KeypadUmsFileManager.Instance.CreateLabelsUmsFileGenerator();
            generator.Initialize(configuration, version, isDefaultLabels);
            return generator.Generate(true);
        }

        // Writes a generated file and prints its size and id, or prints the errors.
        private static bool Write(string directory, string fileName, IUmsFileGenerationResult result)
        {
            if (!result.IsSucceeded)
            {
                // Errors go to standard output, joined by "; ", and no file is written.
                Console.WriteLine("{0}: {1}", fileName, string.Join("; ", result.Errors));
                return false;
            }

            File.WriteAllBytes(Path.Combine(directory, fileName), result.GetUmsData());
            // For version 0x1001 the printed id ends in 1001.
            Console.WriteLine("{0}: {1} bytes, id {2}", fileName, result.UmsSize, BitConverter.ToString(result.GetUmsDataId()).Replace("-", string.Empty));
            return true;
        }

        #endregion Methods
    }

    /// <summary>
    /// The user's labels: activated languages and translations in the order first seen.
    /// </summary>
    internal class LabelConfiguration : IUserLabelConfiguration
    {
        #region Fields

        /// <summary>
        /// Each language code is stored once, in the order Add first met it.
        /// </summary>
        private readonly List<UserLabelLanguage> _languages = new List<UserLabelLanguage>();

        /// <summary>
        /// Holds one translation per distinct mnemonic; later labels with that mnemonic set further
        /// languages' texts.
        /// </summary>
        private readonly List<UserLabelTranslation> _translations = new List<UserLabelTranslation>();

        #endregion Fields

        #region Properties

        public IEnumerable<UserLabelLanguage> ActivatedLanguages
        {
            get { return _languages; }
        }

        public IEnumerable<UserLabelTranslation> Translations
        {
            get { return _translations; }
        }

        // Distinct characters of all texts
        public List<char> Characters { get; } = new List<char>();

        #endregion Properties

        #region Methods

        /// <summary>
        /// Adds a LANGUAGE:MNEMONIC=TEXT label. Returns false when it has no ':' or '=', or names
        /// an unknown language.
        /// </summary>
        public bool Add(string label)
        {
            // The first '=' after the first ':' ends the mnemonic, so the text may contain more
            // ':' or '='. For "French:STOP=Arrêt", colon is 6 and equals is 11.
            int colon = label.IndexOf(':');
            int equals = colon < 0 ? -1 : label.IndexOf('=', colon);
            // Names must match an enum name exactly, case included, so Enum.Parse below cannot
            // throw. An empty mnemonic or text is accepted.
            if (equals < 0 || !Enum.GetNames(typeof(LanguageCode)).Contains(label.Substring(0, colon)))
            {
                return false;
            }

            var code = (LanguageCode)Enum.Parse(typeof(LanguageCode), label.Substring(0, colon));
            string mnemonic = label.Substring(colon + 1, equals - colon - 1);
            string text = label.Substring(equals + 1);

            if (_languages.All(l => l.Code != code))
            {
                _languages.Add(new UserLabelLanguage { Code = code });
            }

            // Mnemonics are compared case-sensitively.
            var translation = _translations.FirstOrDefault(t => t.Mnemonic.Value == mnemonic);
            if (translation == null)
            {
                translation = new UserLabelTranslation { Mnemonic = new Mnemonic { Value = mnemonic } };
                _translations.Add(translation);
            }

            // A repeated language and mnemonic pair replaces the earlier text.
            translation[code] = text;
            // Except yields each new character once, in order. If Characters holds S, t, o, p,
            // then adding "Start" contributes a and r.
            Characters.AddRange(text.Except(Characters).ToList());
            return true;
        }

        #endregion Methods
    }
}
