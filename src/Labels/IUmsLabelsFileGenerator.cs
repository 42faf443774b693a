using JaldeMex.Automation.SoMachineBasic.Display.UserLabelsInterfaces;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Labels
{
    /// <summary>
    /// Interface implemented by all labels UMS file generator
    /// </summary>
    public interface IUmsLabelsFileGenerator : IUmsFileGenerator
    {
        /// <summary>
        /// initialize the generation with all required parameters
        /// </summary>
        /// <param name="labelConfiguration">the configuration for the label generator</param>
        /// <param name="version">version of the UMS file to be generated</param>
        /// <param name="isDefaultLabels">true if current UMS file is default labels</param>
        void Initialize(IUserLabelConfiguration labelConfiguration, uint version, bool isDefaultLabels=false);
    }
}
