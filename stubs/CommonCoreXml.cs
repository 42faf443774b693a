// Stand-in for the maker's common library (CommonCore.Xml): an XML document that resolves no
// external entity.
using System.Xml;

namespace JaldeMex.Automation.SoMachineBasic.Common.CommonCore.Xml
{
    /// <summary>
    /// XmlDocument whose resolver is null, so external entities are not resolved.
    /// </summary>
    public class XmlDocumentSecure : XmlDocument
    {
        public XmlDocumentSecure()
        {
            XmlResolver = null;
        }
    }
}
