namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator
{
    /// <summary>
    /// Common entry point of all keypad file generators. No CRC is added unless it is requested.
    /// </summary>
    public interface IUmsFileGenerator
    {
        /// <summary>
        /// Generate the ums file buffer
        /// </summary>
        /// <param name="insertCrc16">true, to add crc16 at the end</param>
        /// <returns>The generation result containing the ums file buffer</returns>
        IUmsFileGenerationResult Generate(bool insertCrc16 = false);
    }
}
