using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Labels
{
    /// <summary>
    /// Holds one language's parsed document and its labels keyed by mnemonic, and writes that
    /// language's description and content blocks of the file.
    /// </summary>
    internal class LanguageGeneration
    {
        #region Private Attributes

        private Labels xmlObj;
        private string xmlFile;
        private LabelsGenerator _labelsGenerator;
        private string name;
        private int number;
        private Dictionary<string, Label> mapMnemonicLabel;
        private List<Label> labelsList;

        #endregion Private Attributes

        #region Public Methods & Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nb">language number</param>
        /// <param name="labelsGenerator"> the object LabelsGenerator</param>
        public LanguageGeneration(int nb, LabelsGenerator labelsGenerator)
        {
            xmlObj = null;
            mapMnemonicLabel = new Dictionary<string, Label>();
            labelsList = new List<Label>();
            number = nb;
            name = null;
            _labelsGenerator = labelsGenerator;
        }
        /// <summary>
        /// Load the language from xml document
        /// </summary>
        /// <param name="languageDocument">The Xml document of input language</param>
        /// <param name="error">log of the invalid language config</param>
        /// <returns>whether the document is loaded successfully or not</returns>
        public bool Load(XmlDocument languageDocument, out string error)
        {
            // xmlObj is overwritten even when loading fails, and is left null in that case.
            var loaded = false;
            Labels xmlObjTemp = null;
            error = string.Empty;

            try
            {
                var serializer = new XmlSerializer(typeof(Labels));
                var nodeReader = new XmlNodeReader(languageDocument);
                xmlObjTemp = (Labels)serializer.Deserialize(nodeReader);
                nodeReader.Close();
                loaded = true;
            }
            catch (Exception e)
            {
                error = string.Format("Load language failed: {0}", e.Message);
            }

            xmlObj = xmlObjTemp;

            return loaded;
        }

        /// <summary>
        /// Get label number
        /// </summary>
        /// <returns>the label number</returns>
        public int GetNumber()
        {
            return number;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string XmlFile
        {
            get { return xmlFile; }
            set { xmlFile = value; }
        }

        /// <summary>
        /// Create Mnemonics
        /// </summary>
        public void CreateMnemonics()
        {
            AddUserLabel();
            AddSystemLabel();
        }

        /// <summary>
        /// Add language label to list, then to map
        /// </summary>
        /// <param name="languageNumber">language number</param>
        /// <param name="text">text of language label</param>
        public void AddLanguageLabel(int languageNumber, string text)
        {
            // For example, language 2 gives "LLANG#LNG2".
            var mnemonic = "LLANG#LNG" + languageNumber;
            var l = new Label(TypeLabel.LANGUAGE, mnemonic, text);
            _labelsGenerator.AddMnemonic(mnemonic);
            AddToMap(mnemonic, l);
            AddLabelToList(l);
        }
        #endregion Public Methods & Constructor

        #region Private Methods

        private void createAndAddLabel(TypeLabel type, string mnemonic, LabelText text)
        {
            if (text != null)
            {
                // A null text value becomes an empty label with zero characters.
                var currentLabel = text.Value != null ? text.Value : string.Empty;

                var l = new Label(type, mnemonic, currentLabel);
                _labelsGenerator.AddMnemonic(mnemonic);
                AddToMap(mnemonic, l);
                AddLabelToList(l);
            }
        }
        /// <summary>
        /// Add user label to list, then to map
        /// </summary>
        private void AddUserLabel()
        {
            if (xmlObj.UserLabels != null)
            {

                // user labels
                foreach (UserLabel label in xmlObj.UserLabels)
                {

                    // Read short label
                    var mnemonic = "C#" + label.labelID;

                    if (label.ShortLabel != null)
                    {
                        createAndAddLabel(TypeLabel.USER, mnemonic, label.ShortLabel.text);
                    }
                }

            }
        }

        /// <summary>
        /// Add system label to list, then to map
        /// </summary>
        private void AddSystemLabel()
        {
            if (xmlObj.SystemLabels != null)
            {

                // system labels
                foreach (SystemLabel label in xmlObj.SystemLabels)
                {

                    // Read short label
                    var mnemonic = "X#" + label.labelID;

                    if (label.ShortLabel != null)
                    {
                        createAndAddLabel(TypeLabel.SYSTEM, mnemonic, label.ShortLabel.text);
                    }
                }

            }
        }

        /// <summary>
        /// Add label to map
        /// </summary>
        /// <param name="mnemo">mnemonic of label</param>
        /// <param name="label">the label object</param>
        private void AddToMap(string mnemo, Label label)
        {
            // The first label stored for a key is kept, and later duplicates are ignored.
            if (!mapMnemonicLabel.ContainsKey(mnemo))
            {
                mapMnemonicLabel.Add(mnemo, label);
            }
        }

        /// <summary>
        /// Add label to list
        /// </summary>
        /// <param name="label">the label object</param>
        private void AddLabelToList(Label label)
        {
            if (!labelsList.Contains(label))
            {
                labelsList.Add(label);
            }
        }

        /// <summary>
        /// Generates the buffer for language <param name="mnemonicList"> Mnemonics list</param>
        /// <para>return generated buffer as a list of byte</para>
        /// </summary>
        public List<byte> GenerateKeypadLanguageDescriptionBuffer(List<String> mnemonicList)
        {
            var buffer = new List<byte>();

            // Two characters from Constants.LANG_CODE. A lang that is not in the table throws
            // KeyNotFoundException.
            var chl = Constants.LANG_CODE[xmlObj.lang];
            buffer.Add((byte)chl[0]);
            buffer.Add((byte)chl[1]);
            // The flag is 0x01 for RTL and 0x00 otherwise. A code absent from the repository, or a
            // missing repository, counts as RTL.
            if (GetDirectionAssociateToLangCode(xmlObj.lang) == LanguageDirection.RightToLeft) // RTL : right -> left, LTR : left -> right
            {
                buffer.Add(0x01);
            }
            else
            {
                buffer.Add(0x00);
            }

            var i = 0;
            // The name field is fixed at 23 UTF-16 characters, big-endian, 46 bytes in all. Longer
            // names are cut.
            var nameLength = 23;

            while (i < name.Length && i < nameLength)
            {
                buffer.Add((byte)(name[i] / 256));
                buffer.Add((byte)(name[i] % 256));
                i++;
            }

            // Padding restarts from the full name length, so a name of 23 or more characters gets
            // no padding.
            i = name.Length;

            while (i < nameLength)
            {
                buffer.Add(0x00);
                buffer.Add(0x00);
                i++;
            }

            // The description ends with 'S', 'T', the label version and the 2-byte key count.
            buffer.Add((byte)'S');
            buffer.Add((byte)'T');
            buffer.AddRange(Constants.LabelVersion);
            buffer.Add((byte)(mnemonicList.Count / 256));
            buffer.Add((byte)(mnemonicList.Count % 256));
            return buffer;
        }

        /// <summary> Generates the buffer for language for <param name="offsetLanguageDescription">offsetLanguageDescription data</param> and with <param name="offsetLanguageContent">offsetLanguageContent data</param>
        /// <para>return generated buffer as a list of byte</para>
        /// </summary>
        public List<byte> GenerateKeypadLanguageContentBuffer(long offsetLanguageDescription, long offsetLanguageContent, List<string> globalMnemoList)
        {
            var buffer = new List<byte>();
            var offsetLabelPointerContent = (long)0;
            long i;
            // The pointer table holds 3 bytes per global key and is reserved before any text is
            // written.
            for (i = 0; i < offsetLabelPointerContent + 3 * globalMnemoList.Count; i++)
            {
                buffer.Add(0x00);
            }
            for (i = 0; i < globalMnemoList.Count; i++)
            {
                var mnemo = globalMnemoList[(int)i];
                Label l;
                // A key this language lacks still gets an entry, written with zero characters.
                var contains = mapMnemonicLabel.TryGetValue(mnemo, out l);
                // Header byte: the 0x80 flag means one byte per character, while 0x00 means two
                // bytes per character. The character count is added to it, e.g. "Run" gives 0x83.
                var typeText = (byte)0x80;
                // Measured from the language block start: the gap from the description start to
                // the content start, plus the position inside the content.
                var offsetLabel = offsetLanguageContent - offsetLanguageDescription + buffer.Count;
                buffer[(int)(offsetLabelPointerContent + 3 * i)] = (byte)(offsetLabel / (256 * 256));
                buffer[(int)(offsetLabelPointerContent + 3 * i + 1)] = (byte)((offsetLabel % (256 * 256)) / 256);
                buffer[(int)(offsetLabelPointerContent + 3 * i + 2)] = (byte)((offsetLabel % (256 * 256)) % 256);
                //Indice of indexNbChar
                var indexNbChar = buffer.Count;
                buffer.Add(0x00);
                if (l != null)
                {
                    if (!l.GetAscii())
                    {
                        typeText = 0x00;
                    }
                    for (var j = 0; j < l.GetText().Length; j++)
                    {
                        if (l.GetAscii())
                        {
                            // Only the low byte is stored, since every character here is at most
                            // 0xFF.
                            buffer.Add((byte)(l.GetText()[j] % (256)));
                        }
                        else
                        {
                            buffer.Add((byte)(l.GetText()[j] / (256)));
                            buffer.Add((byte)(l.GetText()[j] % (256)));
                        }
                        typeText++;
                    }
                }
                buffer[indexNbChar] = typeText;
            }
            return buffer;
        }

        public Labels GetLanguageXmlObj()
        {
            return xmlObj;
        }

        public string GetXmlFileName()
        {
            return xmlFile;
        }

        public List<Label> LabelsList
        {
            get { return labelsList; }
        }

        public LanguageDirection GetDirectionAssociateToLangCode(string code)
        {
            // RightToLeft is returned when no matching code is found.
            LanguageDirection languageDirection = LanguageDirection.RightToLeft;

            if (_labelsGenerator.LanguageRepository == null)
            {
                return languageDirection;
            }

            foreach (LanguageIdentification identification in _labelsGenerator.LanguageRepository.LanguageIdentifications)
            {
                if (identification.Code.Equals(code))
                {
                    languageDirection = identification.Direction;
                    break;
                }
            }

            return languageDirection;
        }

        #endregion Private Methods
    }

    /// <summary>
    /// This class stores mnemonic, text of a label and whether it's ascii or not
    /// </summary>
    public class Label
    {
        private TypeLabel type;
        private string mnemonic;
        private string text;
        private bool ascii;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">type of label</param>
        /// <param name="mnemonic">mnemonic of label</param>
        /// <param name="text">text of label</param>
        public Label(TypeLabel type, string mnemonic, string text)
        {
            this.type = type;
            this.mnemonic = mnemonic;
            this.text = text;
            // The text counts as single-byte when every character is at most 0xFF, so an empty
            // text counts as single-byte too.
            ascii = true;
            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] > 0xFF)
                {
                    ascii = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Set text
        /// </summary>
        /// <param name="txt">text of label</param>
        public void SetText(string txt)
        {
            text = txt;
        }

        /// <summary>
        /// Get boolean value of whether ascii or not
        /// </summary>
        /// <returns>whether the label text is ascii or not</returns>
        public bool GetAscii()
        {
            return ascii;
        }

        /// <summary>
        /// Get text value
        /// </summary>
        /// <returns>the label text</returns>
        public string GetText()
        {
            return text;
        }
    }
}
