namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Labels
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LabelTech
    {

        private LabelText textField;

        /// <remarks/>
        public LabelText text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class UserLabel
    {

        private ShortLabel shortLabelField;

        private LabelTech labelTechField;

        private string labelIDField;

        /// <remarks/>
        public ShortLabel ShortLabel
        {
            get
            {
                return this.shortLabelField;
            }
            set
            {
                this.shortLabelField = value;
            }
        }

        /// <remarks/>
        public LabelTech LabelTech
        {
            get
            {
                return this.labelTechField;
            }
            set
            {
                this.labelTechField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string labelID
        {
            get
            {
                return this.labelIDField;
            }
            set
            {
                this.labelIDField = value;
            }
        }
    }
}
