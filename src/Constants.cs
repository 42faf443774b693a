using System.Collections.Generic;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator
{
    /// <summary>
    /// Values shared by the fonts and labels generators.
    /// </summary>
    internal static class Constants
    {
        #region Fields

        /// <summary>
        /// File id written when no version is known: 'S', 'T' and 2 version bytes.
        /// </summary>
        public static readonly byte[] DefaultUmsFileDataId = { (byte)'S', (byte)'T', 0x00, 0x00 };

        /// <summary>
        /// Version of the font description format.
        /// </summary>
        public static readonly byte[] FontVersion = { 0x01, 0x00 };

        /// <summary>
        /// Version of the language description format.
        /// </summary>
        public static readonly byte[] LabelVersion = { 0x01, 0x00 };

        /// <summary>
        /// Printable ASCII codes, 0x20 to 0x7E, that every font must hold.
        /// </summary>
        public static readonly byte[] MandatoryAsciiValues = CreateMandatoryAsciiValues();

        /// <summary>
        /// Two-letter code of each language culture name.
        /// </summary>
        public static readonly Dictionary<string, string> LANG_CODE = new Dictionary<string, string>
        {
            { "en-US", "EN" },
            { "fr-FR", "FR" },
            { "de-DE", "DE" },
            { "es-ES", "ES" },
            { "zh-CN", "ZH" },
            { "ar-SA", "AR" }
        };

        #endregion Fields

        #region Methods

        private static byte[] CreateMandatoryAsciiValues()
        {
            var values = new byte[0x7E - 0x20 + 1];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = (byte)(0x20 + i);
            }

            return values;
        }

        #endregion Methods
    }
}
