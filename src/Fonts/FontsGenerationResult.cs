/*
 * Generation result for fonts, adding nothing to UmsFileGenerationResultBase.
 */
namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Fonts
{
  class FontsGenerationResult : UmsFileGenerationResultBase
  {
    public FontsGenerationResult() : base()
    {
    }
  }
}
