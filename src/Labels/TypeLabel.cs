namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Labels
{
    /// <summary>
    /// This enum contains the types of the labels
    /// </summary>
    public enum TypeLabel
    {
        /// <summary>
        /// User parameter
        /// </summary>
        PARAMETER,

        /// <summary>
        /// User list
        /// </summary>
        LIST,

        /// <summary>
        /// Bit
        /// </summary>
        BIT,

        /// <summary>
        /// User custom label
        /// </summary>
        CUSTOM,

        /// <summary>
        /// Menu
        /// </summary>
        MENU,

        /// <summary>
        /// Functional label
        /// </summary>
        FUNCTION,

        /// <summary>
        /// Ethernet label
        /// </summary>
        ETHERNET,

        /// <summary>
        /// User label
        /// </summary>
        USER,

        /// <summary>
        /// System Label
        /// </summary>
        SYSTEM,

        /// <summary>
        /// Message title
        /// </summary>
        MESSAGE_TITLE,

        /// <summary>
        /// Message line
        /// </summary>
        MESSAGE_LINE,

        /// <summary>
        /// Language label
        /// </summary>
        LANGUAGE
    }
}
