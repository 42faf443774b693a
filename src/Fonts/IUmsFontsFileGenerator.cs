namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Fonts
{
    /// <summary>
    /// interface implemented by all Font UMS file generator
    /// </summary>
    public interface IUmsFontsFileGenerator : IUmsFileGenerator
    {
        /// <summary>
        /// Initialize the generation with all required parameters
        /// </summary>
        /// <param name="usedCharacters">array of characters to be generated</param>
        /// <param name="version">version of the UMS file to be generated</param>
        /// <param name="isDefaultFonts">true if current UMS file is default fonts</param>
        void Initialize(char[] usedCharacters, uint version, bool isDefaultFonts=false);
    }
}
