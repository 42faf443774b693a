using System;
using System.Configuration;
using System.IO;
using JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Fonts;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator
{
    /// <summary>
    /// Singleton that reads the keypad settings from the application configuration. Every path it
    /// returns is resolved against the application base directory.
    /// </summary>
    public class ConfigurationAccessor
    {
        #region Fields

        private const string FontFileSettingPattern = "Keypad{0}FontFileName";

        #endregion Fields
        /// <summary>
        /// Return the locker object
        /// </summary>
        public static object Lock = new object();

        #region Properties

        /// <summary>
        /// Gets the instance of the singleton.
        /// </summary>
        public static ConfigurationAccessor Instance
        {
            get
            {
                lock (Lock)
                {
                    // Creation happens under Lock, so concurrent first calls all get the same
                    // instance.
                    return _instance ?? (_instance = new ConfigurationAccessor());
                }
            }
        }

        // Path end of language code file
        public string LanguageCodeFileName
        {
            // Returns null when the key is absent from appSettings, and then Path.Combine throws
            // ArgumentNullException.
            get { return ConfigurationManager.AppSettings["KeypadLanguageCodesFile"]; }
        }

        // Path end of fonts directory
        public string FontsDirectory
        {
            get { return ConfigurationManager.AppSettings["KeypadFontsDirectory"]; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the path of the language code file.
        /// </summary>
        /// <returns>Language code file path</returns>
        public string GetLanguageCodeFilePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LanguageCodeFileName);
        }

        /// <summary>
        /// Return the fonts directory path
        /// </summary>
        /// <returns>BDF fonts directory path</returns>
        public string GetFontsDirectory()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FontsDirectory);
        }

        /// <summary>Get the BDF file name for specific font</summary>
        /// <param name="fontType">Font type</param>
        /// <returns>BDF file name</returns>
        public string GetFontFileName(KeypadFontType fontType)
        {
            // The setting key is built from the enum member name, e.g. KeypadFontType.Small gives
            // "KeypadSmallFontFileName".
            string settingKey = string.Format(FontFileSettingPattern, Enum.GetName(typeof(KeypadFontType), fontType));

            // Returns null when no setting with that key exists.
            return ConfigurationManager.AppSettings[settingKey];
        }

        /// <summary>Return the BDF file complete path for specific font</summary>
        /// <param name="fontType">Font type</param>
        /// <returns>Complete path for BDF file</returns>
        public string GetFontFilePath(KeypadFontType fontType)
        {
            string fileName = GetFontFileName(fontType);
            // The font file sits under the configured fonts directory. If the directory or file
            // setting is missing, Path.Combine throws ArgumentNullException.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FontsDirectory, fileName);
        }

        #endregion Methods
        #region Fields

        /// <summary>
        /// Store the unique instance of the singleton.
        /// </summary>
        private static ConfigurationAccessor _instance;

        #endregion Fields




    }
}
