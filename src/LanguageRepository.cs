using System;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("ListOfLanguageCodes", Namespace = "", IsNullable = false)]
    public class LanguageRepository
    {
        private LanguageIdentification[] languageIdentificationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LanguageCode")]
        public LanguageIdentification[] LanguageIdentifications
        {
            get
            {
                return this.languageIdentificationField;
            }
            set
            {
                this.languageIdentificationField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class LanguageIdentification
    {

        private string codeField;

        private string nameField;

        private LanguageDirection directionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Lang")]
        public string Code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LanguageDirection Direction
        {
            get
            {
                return this.directionField;
            }
            set
            {
                this.directionField = value;
            }
        }

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum LanguageDirection
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RTL")]
        RightToLeft,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LTR")]
        LeftToRight,
    }
}
