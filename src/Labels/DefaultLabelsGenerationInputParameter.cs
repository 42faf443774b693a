/*
 * Supplies the element names for system label documents: the shared base builds each per-language
 * document, and this class only sets the collection node to SystemLabels and each item node to
 * SystemLabel.
 */
using JaldeMex.Automation.SoMachineBasic.Display.UserLabelsInterfaces;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Labels
{
    internal class DefaultLabelsGenerationInputParameter : LabelsGenerationInputParameterBase
    {
        #region Constructors

        // Constructor
        public DefaultLabelsGenerationInputParameter(
            IUserLabelConfiguration userLabelConfiguration,
            uint version) :
            base(userLabelConfiguration, version)
        {
        }

        #endregion Constructors

        #region Properties

        protected override string LabelCollectionNodeName
        {
            get { return "SystemLabels"; }
        }

        protected override string LabelItemNodeName
        {
            get { return "SystemLabel"; }
        }

        #endregion Properties
    }
}
