using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Fonts
{
    /// <summary>
    /// Enumeration of the different font types
    /// </summary>
    public enum KeypadFontType
    {
        /// <summary>
        /// Small font
        /// </summary>
        [StringEnumValue("Small Font")]
        Small,

        /// <summary>
        /// Standard font
        /// </summary>
        [StringEnumValue("Standard Font")]
        Standard,

        /// <summary>
        /// Big font
        /// </summary>
        [StringEnumValue("Big Font")]
        Big,

        /// <summary>
        /// Huge font
        /// </summary>
        [StringEnumValue("Huge Font")]
        Huge
    }
}
