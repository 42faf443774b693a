using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
using JaldeMex.Automation.SoMachineBasic.Common.CommonUtility.FileVerification;
using JaldeMex.Automation.SoMachineBasic.Display.UserLabelsInterfaces;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Labels
{
    /// <summary>
    /// The Keypad Ums Generator generates keypad ums files from input parameters as XML files
    /// It provides the methods to load input parameters(lang and labels etc.) and generates the UMS stream </summary>
    internal class LabelsGenerator : UmsFileGeneratorBase, IUmsLabelsFileGenerator
    {
        #region Private Attributes

        /// <summary>
        /// All generated LanguageGeneration instances
        /// </summary>
        private LanguageRepository _languageRepository;

        /// <summary>
        /// Filled by LoadLanguages in document order, so a language's index here equals the number
        /// given to its LanguageGeneration.
        /// </summary>
        private List<LanguageGeneration> _languageGenerationList = new List<LanguageGeneration>();
        /// <summary>
        /// Shared by all languages and kept free of duplicates. Every language writes one entry per
        /// key in this list, so a key missing from one language still gets a slot there.
        /// </summary>
        private List<string> mnemonicList = new List<string>();
        private LabelsGenerationInputParameterBase _inputParameter;

        #endregion Private attributes

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public LabelsGenerator()
        {
            LoadLanguageRepository();
        }

        internal LanguageRepository LanguageRepository
        {
            get { return _languageRepository; }
        }

        private Func<byte[], int, byte[]> Crc16Method { get; set; }

        /// <summary>
        /// Add a new mnemonic, mnemonics list will be sorted at generation time
        /// </summary>
        /// <param name="mnemonic"></param>
        internal void AddMnemonic(string mnemonic)
        {
            if (!mnemonicList.Contains(mnemonic))
            {
                mnemonicList.Add(mnemonic);
            }
        }

        /// <summary>
        /// Sort all mnemonics
        /// </summary>
        private void SortAllMnemonics()
        {
            // Each language gets one LLANG#LNG<n> label per loaded language, so every language can
            // show the names of all the others. This runs before the sort so these keys are
            // ordered with the rest.
            foreach (var l in _languageGenerationList)
            {
                for (int j = 0; j <= _languageGenerationList.Count - 1; j++)
                {
                    l.AddLanguageLabel(_languageGenerationList[j].GetNumber(), _languageGenerationList[j].Name);
                }
            }

            // Sort all mnemonics
            // Ordinal order does not depend on the culture. Every offset table in the file follows
            // this order, so it must not change between languages.
            mnemonicList.Sort(new MnemonicComparer());
        }

        /// <summary>
        /// Gets the name associate to language code from language repository file.
        /// If language repository file is not loaded or no reference language is found then empty string is returned
        /// </summary>
        /// <param name="code"> Language code.</param>
        /// <returns>Name of the language whose code is sent as argument.</returns>
        private string GetNameAssociateToLangCode(string code)
        {
            if (_languageRepository == null)
            {
                return string.Empty;
            }

            foreach (LanguageIdentification identification in _languageRepository.LanguageIdentifications)
            {
                if (identification.Code.Equals(code))
                {
                    return identification.Name;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// On any read or parse failure the repository stays null. Name lookups then return empty
        /// and the direction falls back to RightToLeft.
        /// </summary>
        private void LoadLanguageRepository()
        {
            // load all language codes
            LanguageRepository languageRepo = null;
            String languageCodeFilePath = ConfigurationAccessor.Instance.GetLanguageCodeFilePath();
            try
            {
                var serializer = new XmlSerializer(typeof(LanguageRepository));
                using (Stream reader = new FileStream(languageCodeFilePath, FileMode.Open, FileAccess.Read))
                {
                    languageRepo = (LanguageRepository)serializer.Deserialize(reader);
                }
            }
            catch (Exception)
            {}

            _languageRepository = languageRepo;
        }

        /// <summary>
        /// Loads the language xml document to the corresponding LanguageGeneration instances
        /// </summary>
        /// <param name="result"> result instance</param>
        private void LoadLanguages(LabelsGenerationResult result)
        {
            var languageEnumerator = _inputParameter.GetLanguageDocumentEnumerator();

            if (languageEnumerator == null)
            {
                result.AddError("The enumerator cannot be null !");
                return;
            }

            // Language numbers start at 0 and follow the enumeration order.
            var nb = 0;

            while (languageEnumerator.MoveNext())
            {
                var language = new LanguageGeneration(nb++, this);
                string error;

                if (!language.Load(languageEnumerator.Current, out error))
                {
                    result.AddError(error);
                    // Stops at the first document that fails to load. GenerateData then returns
                    // without writing data.
                    return;
                }

                // find the language name and direction associate to code
                language.Name = GetNameAssociateToLangCode(language.GetLanguageXmlObj().lang);

                _languageGenerationList.Add(language);
            }
        }

        /// <summary>
        /// Create all mnemonics
        /// </summary>
        private void CreateAllMnemonics()
        {
            _languageGenerationList.ForEach(item => item.CreateMnemonics());
        }

        /// <summary>
        /// Generate Ums from mnemonics list and LanguageGeneration list
        /// </summary>
        /// <param name="listLanguages">All generated LanguageGeneration instances</param>
        /// <param name="insertCrc16"> whether to add crc16</param>
        /// <returns> Generated buffer list of UMS</returns>
        private List<byte> GenerateAllKeypadLabelsBuffer(List<LanguageGeneration> listLanguages, bool insertCrc16)
        {
            // Layout: a 3-byte total size, a 1-byte language count, a 3-byte offset per language,
            // a 2-byte key count, a 3-byte offset per key, the NUL-terminated keys, each language
            // block, an optional 2-byte CRC, and the identifier.
            var buffer = new List<byte>();
            var nbMnemos = mnemonicList.Count;
            buffer.Add(0);
            buffer.Add(0);
            buffer.Add(0);
            // The language count fits in one byte, so counts above 255 wrap.
            buffer.Add((byte) listLanguages.Count);
            var offsetDescription = buffer.Count;
            for (var i = 0; i < listLanguages.Count; i++)
            {
                buffer.Add(0);
                buffer.Add(0);
                buffer.Add(0);
            }
            // The key count is big-endian, e.g. 300 keys gives 0x01, 0x2C.
            buffer.Add((byte) (nbMnemos/256));
            buffer.Add((byte) (nbMnemos%256));
            var offsetContent = buffer.Count;
            for (var i = 0; i < nbMnemos; i++)
            {
                buffer.Add(0);
                buffer.Add(0);
                buffer.Add(0);
            }
            for (var i = 0; i < nbMnemos; i++)
            {
                // Offsets are absolute from the start of the file, 3 bytes big-endian, e.g. 70000
                // gives 0x01, 0x11, 0x70.
                buffer[offsetContent + 3*i + 0] = (byte) (buffer.Count/(256*256));
                buffer[offsetContent + 3*i + 1] = (byte) ((buffer.Count%(256*256))/256);
                buffer[offsetContent + 3*i + 2] = (byte) ((buffer.Count%(256*256))%256);
                var mnemo = mnemonicList[i];
                for (var j = 0; j < mnemo.Length; j++)
                {
                    var c = mnemo[j];
                    // Only the low byte of each key character is written.
                    buffer.Add((byte) c);
                }
                buffer.Add(0);
            }
            for (var i = 0; i < listLanguages.Count; i++)
            {
                var language = listLanguages[i];
                buffer[offsetDescription + 3*i + 0] = (byte) (buffer.Count/(256*256));
                buffer[offsetDescription + 3*i + 1] = (byte) ((buffer.Count%(256*256))/256);
                buffer[offsetDescription + 3*i + 2] = (byte) ((buffer.Count%(256*256))%256);
                var offsetLanguageDescription = buffer.Count;
                var bufferLanguageDescription = language.GenerateKeypadLanguageDescriptionBuffer(mnemonicList);
                buffer.AddRange(bufferLanguageDescription);
                // The content block receives both its language's start and its own start, so its
                // label offsets are measured from the language block.
                var bufferLanguageContent = language.GenerateKeypadLanguageContentBuffer(offsetLanguageDescription,
                    buffer.Count, mnemonicList);
                buffer.AddRange(bufferLanguageContent);
            }
            var indexToInsertCrc16 = -1;
            if (insertCrc16)
            {
                // Two zero bytes reserve the CRC slot. It is filled only after the size header is
                // final, because the CRC covers the header.
                indexToInsertCrc16 = buffer.Count;
                buffer.AddRange(new byte[2]);
            }

            List<byte> idList = new List<byte>();

            if (listLanguages.Any())
            {
                idList.Add((byte)'S');
                idList.Add((byte)'T');
                // The identifier is 'S', 'T' followed by the first language's Version hex string
                // as bytes.
                idList.AddRange(KeypadUmsHelper.HexaStringToByteArray(listLanguages[0].GetLanguageXmlObj().Version));

            }
            else
            {
                idList.AddRange(Constants.DefaultUmsFileDataId);
            }
            buffer.AddRange(idList);
            // The size is written after the identifier is appended, so it counts the whole file.
            buffer[0] = (byte)((buffer.Count & 0xff0000) >> 16);
            buffer[1] = (byte)((buffer.Count & 0x00ff00) >> 8);
            buffer[2] = (byte)(buffer.Count & 0x0000ff);
            if (insertCrc16)
            {
                // The CRC length excludes the last DefaultUmsFileDataId.Length + 2 bytes. This
                // equals everything before the CRC slot when the identifier has that length.
                var arrayCrc16OfLabelFile = CrcCalculator.ComputeCrc16InBytes(buffer.ToArray(), buffer.Count - Constants.DefaultUmsFileDataId.Length - 2);
                buffer[indexToInsertCrc16] = arrayCrc16OfLabelFile[0];
                buffer[indexToInsertCrc16 + 1] = arrayCrc16OfLabelFile[1];
            }
            return buffer;
        }

        /// <summary>
        /// .<see cref="UmsFileGeneratorBase.CreateGenerationResult()"/>
        /// </summary>
        /// <returns>A new instance of <code>LabelsGenerationResult</code></returns>
        protected override IUmsFileGenerationResult CreateGenerationResult()
        {
            return new LabelsGenerationResult();
        }

        /// <summary>
        /// .<see cref="UmsFileGeneratorBase.GenerateData(IUmsFileGenerationResult,Boolean)"/>
        /// </summary>
        /// <param name="result">.<see cref="UmsFileGeneratorBase.GenerateData(IUmsFileGenerationResult,Boolean)"/></param>
        /// <param name="insertCrc16">.<see cref="UmsFileGeneratorBase.GenerateData(IUmsFileGenerationResult,Boolean)"/></param>
        protected override void GenerateData(IUmsFileGenerationResult result, bool insertCrc16)
        {
            var convertedResult = result as LabelsGenerationResult;

            if (convertedResult == null)
            {
                throw new InvalidOperationException("result must be of type LabelsGenerationResult");
            }

            LoadLanguages(convertedResult);
            // LoadLanguages records errors on the result instead of throwing, so the result is
            // checked here.
            if (!result.IsSucceeded)
            {
                return;
            }

            // Order matters. Languages add their keys first, then the language-name keys are added
            // and the list is sorted, and only then are offsets written.
            CreateAllMnemonics();
            SortAllMnemonics();
            convertedResult.SetUmsData(GenerateAllKeypadLabelsBuffer(_languageGenerationList, insertCrc16));
        }

        /// <summary>
        /// Default and user labels use different input parameter types. Either branch marks the
        /// generator as initialized.
        /// </summary>
        public void Initialize(IUserLabelConfiguration labelConfiguration, uint version, bool isDefaultLabels = false)
        {
            if (isDefaultLabels)
            {
                _inputParameter = new DefaultLabelsGenerationInputParameter(labelConfiguration, version);
            }
            else
            {
                _inputParameter = new UserLabelsGenerationInputParameter(labelConfiguration, version);
            }

            Initialized = true;
        }
        #endregion Public Methods
    }
}
