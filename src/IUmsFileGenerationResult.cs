namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator
{
    /// <summary>
    /// Outcome of one generation. Errors is meaningful only when IsSucceeded is false, and the
    /// identifier and its position let the caller locate the file's identifier.
    /// </summary>
    public interface IUmsFileGenerationResult
    {
        /// <summary>
        /// Has the ums file been successfully generated
        /// </summary>
        bool IsSucceeded { get; }

        /// <summary>
        /// if <see cref="IUmsFileGenerationResult.IsSucceeded"/> is false, this property returns all the errors
        /// </summary>
        string[] Errors { get; }

        /// <summary>
        /// returns the size of the generated file
        /// </summary>
        long UmsSize { get; }

        /// <summary>
        /// returns the ums file buffer
        /// This buffer can be directly written to the disk or other UMS generator
        /// </summary>
        /// <returns> byte[] of the generated ums file</returns>
        byte[] GetUmsData();

        /// <summary>
        /// returns the expected id for the ums file contained in the generation result
        /// </summary>
        /// <returns>buffer of the expected ums file identifier</returns>
        byte[] GetUmsDataId();

        /// <summary>
        /// return the position of the expected ums file identifier
        /// </summary>
        /// <returns>an <code>int</code> value representing the starting position of the ums file identifier </returns>
        int GetUmsDataIdPosition();
    }
}
