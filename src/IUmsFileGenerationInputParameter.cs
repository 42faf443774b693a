using System.Xml;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator
{
    /// <summary>
    /// Source of the XML input that a generation reads.
    /// </summary>
    public interface IUmsFileGenerationInputParameter
    {
        /// <summary>
        /// Get the xml document of the xml containing the generation's input parameter
        /// </summary>
        /// <returns>the document of xml file</returns>
        XmlDocument GetDocument();
    }
}
