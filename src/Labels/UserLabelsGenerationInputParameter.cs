/*
 * Gives the shared label input-parameter base "UserLabels" and "UserLabel" as its collection and
 * item node names, and passes the configuration and version unchanged to the base constructor.
 */
using JaldeMex.Automation.SoMachineBasic.Display.UserLabelsInterfaces;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Labels
{
    /// <summary>
    /// LabelsGenerator.Initialize creates this type when isDefaultLabels is false and uses the
    /// default-labels variant otherwise.
    /// </summary>
    internal class UserLabelsGenerationInputParameter : LabelsGenerationInputParameterBase
    {

        public UserLabelsGenerationInputParameter(IUserLabelConfiguration userLabelConfiguration, uint version)
            : base(userLabelConfiguration, version)
        { }

        protected override string LabelCollectionNodeName
        {
            get { return "UserLabels"; }
        }

        protected override string LabelItemNodeName
        {
            get { return "UserLabel"; }
        }
    }
}
