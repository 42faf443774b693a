using System.Linq;
using System.Text;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.Xml;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Fonts
{
    /// <summary>
    /// Font list for the built-in set. Small holds only the mandatory characters, Standard and Big
    /// hold mandatory plus requested characters, and Huge is written as unused.
    /// </summary>
    internal class DefaultFontsGenerationInputParameter : FontsGenerationInputParameterBase
    {
        #region Constructors

        public DefaultFontsGenerationInputParameter(char[] characters, uint version) :
            base(characters, version)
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
            var mandatoryCharacters = Encoding.GetEncoding(1252).GetString(Constants.MandatoryAsciiValues).ToCharArray();

            // Combine mandatory characters and used characters
            var standardCharacters = mandatoryCharacters.Union(CharacterList).ToList();
            

            // Add Small font node
            XmlElement fontNode = CreateFontNode(
                doc,
                KeypadFontType.Small,
                true,
                mandatoryCharacters.ToList());
            listOfFontsNode.AppendChild(fontNode);

            // Add Standard font node
            fontNode = CreateFontNode(doc, KeypadFontType.Standard, true, standardCharacters);
            listOfFontsNode.AppendChild(fontNode);

            // Add Big font node
            fontNode = CreateFontNode(doc, KeypadFontType.Big, true, standardCharacters);
            listOfFontsNode.AppendChild(fontNode);

            // Add Huge font node
            fontNode = CreateFontNode(
                doc,
                KeypadFontType.Huge,
                false,
                mandatoryCharacters.ToList());
            // Huge is written with Used="false", so its character list produces no glyph groups.
            listOfFontsNode.AppendChild(fontNode);

            return doc;
        }
    }
}
