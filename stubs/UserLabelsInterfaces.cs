// Stand-in for the host application's label configuration (Display.UserLabelsInterfaces), which
// the library's caller hands in. Only the members the library and its caller use are here.
using System.Collections.Generic;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;

namespace JaldeMex.Automation.SoMachineBasic.Display.UserLabelsInterfaces
{
    /// <summary>
    /// Activated languages and label translations of the host application.
    /// </summary>
    public interface IUserLabelConfiguration
    {
        IEnumerable<UserLabelLanguage> ActivatedLanguages { get; }

        IEnumerable<UserLabelTranslation> Translations { get; }
    }

    /// <summary>
    /// An activated language.
    /// </summary>
    public class UserLabelLanguage
    {
        public LanguageCode Code { get; set; }
    }

    /// <summary>
    /// The texts of one label, one per language.
    /// </summary>
    public class UserLabelTranslation
    {
        private readonly Dictionary<LanguageCode, string> _texts = new Dictionary<LanguageCode, string>();

        public Mnemonic Mnemonic { get; set; }

        /// <summary>
        /// The text for a language, or null when none was set.
        /// </summary>
        public string this[LanguageCode code]
        {
            get
            {
                string text;
                return _texts.TryGetValue(code, out text) ? text : null;
            }
            set { _texts[code] = value; }
        }
    }

    /// <summary>
    /// Key of a label.
    /// </summary>
    public class Mnemonic
    {
        public string Value { get; set; }
    }

    /// <summary>
    /// Languages, each with its culture name.
    /// </summary>
    public enum LanguageCode
    {
        [StringEnumValue("en-US")]
        English,

        [StringEnumValue("fr-FR")]
        French,

        [StringEnumValue("de-DE")]
        German,

        [StringEnumValue("es-ES")]
        Spanish,

        [StringEnumValue("zh-CN")]
        Chinese,

        [StringEnumValue("ar-SA")]
        Arabic
    }
}
