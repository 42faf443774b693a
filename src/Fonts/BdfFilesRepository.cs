using System.Collections.Generic;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Fonts
{
    /// <summary>Loaded BDF files repository</summary>
    internal class BdfFilesRepository
    {
        #region Fields

        /// <summary>BDF file dictionary</summary>
        private Dictionary<string, BdfFile> _bdfFiles = new Dictionary<string, BdfFile>();

        /// <summary>Instance of the loaded BDF files repository</summary>
        private static BdfFilesRepository _instance = null;

        #endregion Fields

        #region Properties

        /// <summary>Get the instance of the loaded BDF files repository</summary>
        public static BdfFilesRepository Instance
        {
            // Created on first access and kept in a static field, so loaded files stay shared for
            // the life of the application domain.
            get { return _instance ?? (_instance = new BdfFilesRepository()); }
        }

        #endregion Properties

        #region Methods

        /// <summary>Check if a specific BDF file is loaded in the repository</summary>
        /// <param name="name">BDF file name</param>
        /// <returns>True is BDF file is loaded, otherwise false</returns>
        public bool IsBdfFileLoaded(string name)
        {
            // Check if BDF file name key is found 
            return _bdfFiles.ContainsKey(name);
        }
        /// <summary>Return a specific BDF file of the repository</summary>
        /// <param name="name">BDF file name</param>
        /// <returns>BDF file if found, otherwise null</returns>
        public BdfFile GetBdfFile(string name)
        {
            // Check if the file exist in the repository
            if (!IsBdfFileLoaded(name))
            {
                // A name that was never created gives null, not an exception.
                return null;
            }

            // Return the BDF file object
            return _bdfFiles[name];
        }

        /// <summary>BF file create</summary>
        /// <param name="name">BDF file name</param>
        public void CreateBdfFile(string name)
        {
            // Check if the file exist in the repository
            if (!IsBdfFileLoaded(name))
            {
                // Registers an empty BdfFile only; glyph data is read later through its Load
                // method. A repeated name keeps the existing entry, and names are compared
                // case-sensitively.
                var bdfFile = new BdfFile(name);
                _bdfFiles.Add(name, bdfFile);
            }
        }

        #endregion Methods
    }
}
