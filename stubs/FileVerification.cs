// Stand-in for the maker's common library (CommonUtility.FileVerification): the CRC-16 of the
// UMS files.
namespace JaldeMex.Automation.SoMachineBasic.Common.CommonUtility.FileVerification
{
    /// <summary>
    /// CRC calculations.
    /// </summary>
    public static class CrcCalculator
    {
        /// <summary>
        /// CRC-16/MODBUS (reflected polynomial 0xA001, initial value 0xFFFF) of the first
        /// <paramref name="length"/> bytes, high byte first.
        /// </summary>
        public static byte[] ComputeCrc16InBytes(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }

            return new[] { (byte)(crc >> 8), (byte)(crc & 0xFF) };
        }
    }
}
