/*
 * Provides the shared Generate flow for UMS generators. A subclass supplies the result object and
 * fills it in GenerateData. Generate refuses to run before Initialized is set, and turns any
 * exception from GenerateData into an error on the result instead of throwing.
 */
using System;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator
{
  abstract class UmsFileGeneratorBase : IUmsFileGenerator
  {
    protected abstract IUmsFileGenerationResult CreateGenerationResult();

    protected abstract void GenerateData(IUmsFileGenerationResult result, bool insertCrc16);

    protected bool Initialized { get; set; }

    public IUmsFileGenerationResult Generate(bool insertCrc16 = false)
    {
      // The result is cast with as, so it is usable only when CreateGenerationResult returns a
      // UmsFileGenerationResultBase.
      UmsFileGenerationResultBase result = CreateGenerationResult() as UmsFileGenerationResultBase;

      if (!Initialized)
      {
        result.AddError("Ums File Generator is not initialized !");
        return result;
      }

      try
      {
        GenerateData(result, insertCrc16);
      }
      catch (Exception exc)
      {
        result.AddError("Unable to generate the umas file\n" + exc.Message);
        return result;
      }

      return result;
    }
  }
}
