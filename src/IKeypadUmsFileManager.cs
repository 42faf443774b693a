using JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Fonts;
using JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Labels;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator
{
    /// <summary>
    /// Factory for the keypad file generators. Each returned generator must be initialized through
    /// its own interface before Generate is called.
    /// </summary>
    public interface IKeypadUmsFileManager
    {
        /// <summary>
        /// Initialize the font ums file with the input parameters before starting to call all methods through this interface IUmsFontsFileGenerator
        /// </summary>
        /// <returns>The instance to be used to generate font ums files </returns>
        IUmsFontsFileGenerator CreateFontsUmsFileGenerator();

        /// <summary>
        /// Initialize the label ums file with the input parameters before starting to call all methods through this interface IUmsLabelsFileGenerator 
        /// </summary>
        /// <returns> The instance to be used to generate label ums files</returns>
        IUmsLabelsFileGenerator CreateLabelsUmsFileGenerator();

        /// <summary>
        /// Initialize the screen ums file with the input parameters before starting to call all methods through this interface IUmsFileGenerator
        /// </summary>
        /// <returns> The instance to be used to generate screen ums files</returns>
        IUmsFileGenerator CreateScreensUmsFileGenerator(); 
    }
}
