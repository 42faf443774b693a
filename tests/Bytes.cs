namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Tests
{
    /// <summary>
    /// Reads the big-endian numbers of a UMS file.
    /// </summary>
    internal static class Bytes
    {
        public static int Read2(byte[] data, int index)
        {
            return (data[index] << 8) | data[index + 1];
        }

        public static int Read3(byte[] data, int index)
        {
            return (data[index] << 16) | (data[index + 1] << 8) | data[index + 2];
        }
    }
}
