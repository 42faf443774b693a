using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Fonts
{
    /// <summary>
    /// Builds the ListOfFonts XML that states which characters each keypad font size must contain.
    /// Subclasses choose the characters and the Used flag for each font.
    /// </summary>
    internal abstract class FontsGenerationInputParameterBase
    {
        #region Constructors

        public FontsGenerationInputParameterBase(char[] characters, uint version)
        {
            // Copies the array, so later changes to the caller's array do not reach CharacterList.
            // A null array throws here.
            CharacterList = new List<char>(characters);
            Version = version;
        }

        #endregion Constructors

        #region Properties

        // Characters to be added in the fonts
        protected List<char> CharacterList { get; private set; }

        // UMS file version
        protected uint Version { get; private set; }

        #endregion Properties

        #region Methods

        // Get Fonts document
        public abstract XmlDocument GetFontsDocument();

        // Create a font node
        protected XmlElement CreateFontNode(
            XmlDocument xmlDoc,
            KeypadFontType fontType,
            bool isUsed,
            List<char> characters)
        {
            // Add a font node
            XmlElement fontNode = xmlDoc.CreateElement(string.Empty, "Font", string.Empty);

            // Add a name attribute on Font node
            XmlAttribute fontAttribute = xmlDoc.CreateAttribute("Name");
            fontAttribute.Value = StringEnum.GetStringValue(fontType);
            fontNode.Attributes.Append(fontAttribute);

            // Add a bdffile attribute on Font node
            fontAttribute = xmlDoc.CreateAttribute("BDFfile");
            // The BDF file name comes from configuration, keyed by the font type.
            fontAttribute.Value = ConfigurationAccessor.Instance.GetFontFileName(fontType);
            fontNode.Attributes.Append(fontAttribute);

            // Add a used attribute on Font node
            fontAttribute = xmlDoc.CreateAttribute("Used");
            // Convert gives "True" or "False"; lowering it yields the XML boolean form "true" or
            // "false" that ListOfFonts.Used reads back.
            fontAttribute.Value = Convert.ToString(isUsed, CultureInfo.InvariantCulture).ToLower();
            fontNode.Attributes.Append(fontAttribute);

            // Add a owner attribute on Font node
            fontAttribute = xmlDoc.CreateAttribute("Owner");
            fontAttribute.Value = "ST";
            fontNode.Attributes.Append(fontAttribute);

            // Add a version attribute on Font node
            fontAttribute = xmlDoc.CreateAttribute("Version");
            // Written as four uppercase hex digits without prefix, e.g. version 26 becomes "001A".
            fontAttribute.Value = Version.ToString("X4");
            fontNode.Attributes.Append(fontAttribute);

            // If font is not used, no need to continue
            if (!isUsed)
            {
                // An unused font carries only its attributes and gets no glyphsGroup children,
                // whatever list was passed.
                return fontNode;
            }

            // Add a glyphsGroup node per character
            foreach (char character in characters)
            {
                // Each character becomes its own one-code group; no ranges are merged, and
                // duplicates in the list give duplicate groups.
                var glyphsElement = CreateGlyphsGroupNode(xmlDoc, character);
                fontNode.AppendChild(glyphsElement);
            }

            return fontNode;
        }

        // Create a glyphs group node with one character
        protected static XmlElement CreateGlyphsGroupNode(XmlDocument xmlDoc, int code)
        {
            // Start and end codes are equal, e.g. 'A' gives startCode="65" endCode="65".
            return CreateGlyphsGroupNode(xmlDoc, code, code);
        }

        // Create a glyphs group node with a range of character
        protected static XmlElement CreateGlyphsGroupNode(
            XmlDocument xmlDoc,
            int startCode,
            int endCode)
        {
            // Add a glyphsGroup node
            XmlElement glyphsNode = xmlDoc.CreateElement(string.Empty, "glyphsGroup", string.Empty);

            // Add a startCode attribute on glyphsGroup node
            XmlAttribute startCodeAttribute = xmlDoc.CreateAttribute("startCode");
            // Codes are written in decimal, unlike Version, which is hex.
            startCodeAttribute.Value = Convert.ToString(startCode);
            glyphsNode.Attributes.Append(startCodeAttribute);

            // Add a endCode attribute on glyphsGroup node
            XmlAttribute endCodeAttribute = xmlDoc.CreateAttribute("endCode");
            endCodeAttribute.Value = Convert.ToString(endCode);
            glyphsNode.Attributes.Append(endCodeAttribute);

            return glyphsNode;
        }

        #endregion Methods
    }
}
