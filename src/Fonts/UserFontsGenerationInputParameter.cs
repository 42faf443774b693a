using System.Linq;
using System.Text;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.Xml;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Fonts
{
    /// <summary>
    /// Font list for added characters only. Small and Huge are always unused with no glyphs.
    /// Standard and Big hold the requested characters that are not mandatory.
    /// </summary>
    internal class UserFontsGenerationInputParameter : FontsGenerationInputParameterBase
    {
        #region Constructors

        public UserFontsGenerationInputParameter(char[] characters, uint version)
            : base(characters, version)
        {
        }

        #endregion Constructors

        public override XmlDocument GetFontsDocument()
        {
            // Create Xml document
            var doc = new XmlDocumentSecure();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));

            // Create ListOfFonts node
            XmlElement listOfFontsNode = doc.CreateElement(string.Empty, "ListOfFonts", string.Empty);
            doc.AppendChild(listOfFontsNode);

            // Decode in windows 1252 the mandatory characters that need to be defined in each font
            var mandatoryCharacters =
                Encoding.GetEncoding(1252).GetString(Constants.MandatoryAsciiValues).ToCharArray();

            // Get the characters without mandatory character (as the mandatory characters are included in small font)
            var characters = CharacterList.Where(c => !mandatoryCharacters.Contains(c)).ToList();

            // Add Small font node
            XmlElement fontNode = CreateFontNode(doc, KeypadFontType.Small, false, new System.Collections.Generic.List<char>());
            listOfFontsNode.AppendChild(fontNode);

            // Add Standard font node
            fontNode = CreateFontNode(doc, KeypadFontType.Standard, characters.Any(), characters);
            listOfFontsNode.AppendChild(fontNode);

            // Add Big font node
            fontNode = CreateFontNode(doc, KeypadFontType.Big, characters.Any(), characters);
            listOfFontsNode.AppendChild(fontNode);

            // Add Huge font node
            fontNode = CreateFontNode(doc, KeypadFontType.Huge, false, new System.Collections.Generic.List<char>());
            listOfFontsNode.AppendChild(fontNode);

            return doc;
        }
    }
}
