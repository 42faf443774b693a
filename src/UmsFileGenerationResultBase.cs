/*
 * Collects the outcome of a UMS file generation: error messages and the binary data. Success means
 * no error was added. The data id is read from the last bytes of the data, as many as
 * Constants.DefaultUmsFileDataId holds.
 */
using System.Collections.Generic;
using System.Linq;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator
{
    internal abstract class UmsFileGenerationResultBase : IUmsFileGenerationResult
    {
        #region Fields

        // Errors output
        private List<string> _errors = new List<string>();

        // Binary data output
        private List<byte> _umsData = new List<byte>();

        #endregion Fields

        #region Methods

        public void AddError(string error)
        {
            _errors.Add(error);
        }

        public void SetUmsData(List<byte> data)
        {
            // Keeps the given list reference rather than a copy, so later changes to that list
            // show in this result.
            _umsData = data;
        }

        #endregion Methods

        #region Properties

        public virtual bool IsSucceeded
        {
            get { return _errors.Count == 0; }
        }

        public string[] Errors
        {
            get { return _errors.ToArray(); }
        }

        public long UmsSize
        {
            get { return _umsData.Count; }
        }

        #endregion Properties

        #region Methods

        public byte[] GetUmsData()
        {
            return _umsData.ToArray();
        }

        public byte[] GetUmsDataId()
        {
            var umsDataId = new byte[Constants.DefaultUmsFileDataId.Length];
            // When the data is shorter than the id, the start position is negative and CopyTo
            // throws ArgumentOutOfRangeException.
            _umsData.CopyTo(GetUmsDataIdPosition(), umsDataId, 0, umsDataId.Length);

            return umsDataId;
        }

        // Get the UMS binary position information
        public int GetUmsDataIdPosition()
        {
            return _umsData.Count() - Constants.DefaultUmsFileDataId.Length;
        }

        #endregion Methods
    }
}
