namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Labels
{
    /// <summary>
    /// The label specific implementation of <code>UmsFileGenerationResultBase</code>
    /// </summary>
    internal class LabelsGenerationResult : UmsFileGenerationResultBase
    {

    }
}
