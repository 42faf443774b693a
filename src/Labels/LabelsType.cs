using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Labels
{
  [GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
  [SerializableAttribute()]
  [DebuggerStepThroughAttribute()]
  [DesignerCategoryAttribute("code")]
  [XmlTypeAttribute(AnonymousType = true)]
  [XmlRootAttribute(Namespace = "", IsNullable = false)]
  public class Labels
  {

    private SystemLabel[] systemLabelsField;

    private UserLabel[] userLabelsField;

    private string versionField;

    private string updateField;

    private string ownerField;

    private string langField;

    private string nameField;

    [XmlArrayItemAttribute("SystemLabel", IsNullable = false)]
    public SystemLabel[] SystemLabels
    {
      get
      {
        return this.systemLabelsField;
      }
      set
      {
        this.systemLabelsField = value;
      }
    }

    [XmlArrayItemAttribute("UserLabel", IsNullable = false)]
    public UserLabel[] UserLabels
    {
      get
      {
        return this.userLabelsField;
      }
      set
      {
        this.userLabelsField = value;
      }
    }

    [XmlAttributeAttribute()]
    public string Version
    {
      get
      {
        return this.versionField;
      }
      set
      {
        this.versionField = value;
      }
    }

    [XmlAttributeAttribute()]
    public string update
    {
      get
      {
        return this.updateField;
      }
      set
      {
        this.updateField = value;
      }
    }

    [XmlAttributeAttribute()]
    public string Owner
    {
      get
      {
        return this.ownerField;
      }
      set
      {
        this.ownerField = value;
      }
    }

    [XmlAttributeAttribute()]
    public string lang
    {
      get
      {
        return this.langField;
      }
      set
      {
        this.langField = value;
      }
    }

    [XmlAttributeAttribute()]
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
  }

  [GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
  [SerializableAttribute()]
  [DebuggerStepThroughAttribute()]
  [DesignerCategoryAttribute("code")]
  [XmlTypeAttribute(AnonymousType = true)]
  public class SystemLabel
  {

    private ShortLabel shortLabelField;

    private LabelTech labelTechField;

    private string labelIDField;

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

    [XmlAttributeAttribute()]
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

  [GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
  [SerializableAttribute()]
  [DebuggerStepThroughAttribute()]
  [DesignerCategoryAttribute("code")]
  public class ShortLabel
  {

    private LabelText textField;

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
}
