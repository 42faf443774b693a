/*
 * Builds one XML label document per activated language from a user label configuration. Each
 * document has a Labels root carrying version, update, owner, language and name attributes, and
 * holds one collection element whose name derived classes choose. Under it, each translation
 * becomes an item with the mnemonic as labelID, a ShortLabel text with that language's
 * translation, and an empty LabelTech text. All documents are built up front and handed back as an
 * enumerator over the finished list.
 */
using System.Collections.Generic;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.Xml;
using JaldeMex.Automation.SoMachineBasic.Display.UserLabelsInterfaces;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Labels
{
    internal abstract class LabelsGenerationInputParameterBase
    {
        #region Constructors

        public LabelsGenerationInputParameterBase(
            IUserLabelConfiguration userLabelConfiguration,
            uint version)
        {
            UserLabelConfiguration = userLabelConfiguration;
            Version = version;
        }

        #endregion Constructors

        #region Properties

        // Name of that parent node
        protected abstract string LabelCollectionNodeName { get; }

        // Name of the label node
        protected abstract string LabelItemNodeName { get; }

        // User label configuration
        protected IUserLabelConfiguration UserLabelConfiguration { get; private set; }

        // UMS file version
        protected uint Version { get; private set; }

        #endregion Properties

        #region Methods

        // Get the document enumerator
        public virtual IEnumerator<XmlDocument> GetLanguageDocumentEnumerator()
        {
            // The whole list is built before the enumerator is returned, so changes to the
            // configuration after this call do not show in the documents.
            var xmlList = new List<XmlDocument>();

            // With no activated languages, the returned enumerator is over an empty list.
            foreach (var language in UserLabelConfiguration.ActivatedLanguages)
            {
                var doc = new XmlDocumentSecure();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));

                var labelNode = doc.CreateElement(string.Empty, "Labels", string.Empty);

                var labelsAttribute = doc.CreateAttribute("Version");
                // Four uppercase hex digits without prefix, matching the Version attribute of the
                // font lists.
                labelsAttribute.Value = Version.ToString("X4");
                labelNode.Attributes.Append(labelsAttribute);

                labelsAttribute = doc.CreateAttribute("update");
                labelsAttribute.Value = "????";
                labelNode.Attributes.Append(labelsAttribute);

                labelsAttribute = doc.CreateAttribute("Owner");
                labelsAttribute.Value = "ST";
                labelNode.Attributes.Append(labelsAttribute);

                labelsAttribute = doc.CreateAttribute("lang");
                labelsAttribute.Value = StringEnum.GetStringValue(language.Code);
                labelNode.Attributes.Append(labelsAttribute);

                labelsAttribute = doc.CreateAttribute("Name");
                labelsAttribute.Value = "Dico";
                labelNode.Attributes.Append(labelsAttribute);

                // The XML declaration was appended first, so Labels becomes the single document
                // element; XmlDocument accepts only one root element.
                doc.AppendChild(labelNode);

                // The element name comes from the derived class, e.g. SystemLabels for the default
                // labels.
                var labelCollectionNode = doc.CreateElement(string.Empty, LabelCollectionNodeName, string.Empty);
                foreach (var translation in UserLabelConfiguration.Translations)
                {
                    // Each translation is looked up by the current language code, so every
                    // document lists the same mnemonics in the same order and differs only in the
                    // text.
                    var labelElement = CreateLabelNode(doc, translation.Mnemonic.Value, translation[language.Code]);
                    labelCollectionNode.AppendChild(labelElement);
                }
                labelNode.AppendChild(labelCollectionNode);

                xmlList.Add(doc);
            }

            return xmlList.GetEnumerator();
        }

        // Create a node with a mnemonic name and a translation value
        private XmlElement CreateLabelNode(XmlDocument xmlDoc, string mnemonicValue, string translationValue)
        {
            XmlElement labelNode = xmlDoc.CreateElement(string.Empty, LabelItemNodeName, string.Empty);

            XmlAttribute labelId = xmlDoc.CreateAttribute("labelID");
            labelId.Value = mnemonicValue;
            labelNode.Attributes.Append(labelId);

            // ShortLabel is appended before LabelTech, and this order of AppendChild calls fixes
            // the element order in the output.
            labelNode.AppendChild(CreateMiscShortLabelNode(xmlDoc, translationValue));

            labelNode.AppendChild(CreateLabelTechNode(xmlDoc));
            return labelNode;
        }

        // Create a ShortLabel node with a translation into child text node
        private static XmlElement CreateMiscShortLabelNode(XmlDocument xmlDoc, string translationValue)
        {
            XmlElement shortLabelNode = xmlDoc.CreateElement(string.Empty, "ShortLabel", string.Empty);

            XmlElement text = xmlDoc.CreateElement(string.Empty, "text", string.Empty);
            XmlAttribute translate = xmlDoc.CreateAttribute("translate");
            translate.Value = "true";
            text.Attributes.Append(translate);

            XmlAttribute maxLength = xmlDoc.CreateAttribute("maxLength");
            // The 32 limit is only written as an attribute; the translation is neither checked
            // against it nor cut here.
            maxLength.Value = "32";
            text.Attributes.Append(maxLength);

            // InnerText escapes markup characters, so a translation containing < or & is stored as
            // text, not as elements.
            text.InnerText = translationValue;

            shortLabelNode.AppendChild(text);

            return shortLabelNode;
        }

        // Create a LabelTech node
        private static XmlElement CreateLabelTechNode(XmlDocument xmlDoc)
        {
            XmlElement labelTechNode = xmlDoc.CreateElement(string.Empty, "LabelTech", string.Empty);

            // The LabelTech text element gets attributes only and is left without content.
            XmlElement text = xmlDoc.CreateElement(string.Empty, "text", string.Empty);
            XmlAttribute translate = xmlDoc.CreateAttribute("translate");
            translate.Value = "false";
            text.Attributes.Append(translate);

            XmlAttribute maxLength = xmlDoc.CreateAttribute("maxLength");
            maxLength.Value = "640";
            text.Attributes.Append(maxLength);

            labelTechNode.AppendChild(text);

            return labelTechNode;
        }

        #endregion Methods
    }
}
