/*
 * Converts a hex string into bytes, one byte per pair of digits, e.g. "0A1F" gives 10 and 31.
 */
using System;
using System.Linq;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator
{
    static class KeypadUmsHelper
    {
        public static byte[] HexaStringToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(hex.Substring(x, 2), 16)).ToArray();
        }
    }
}
