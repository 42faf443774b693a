/*
 * Gives process-wide access to one manager, created lazily. The manager is a factory for UMS file
 * generators. The labels and fonts methods return a new generator on each call, so generator state
 * is not shared between callers. The public Lock object guards the first creation of the instance.
 */
using JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Fonts;
using JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Labels;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator
{
  public class KeypadUmsFileManager : IKeypadUmsFileManager
  {
    private static KeypadUmsFileManager _instance;

    public static object Lock = new object();

    public static IKeypadUmsFileManager Instance
    {
      get
      {
        // The check is repeated under the lock, so concurrent first calls create one instance.
        if (_instance == null)
        {
          lock (Lock)
          {
            if (_instance == null)
            {
              _instance = new KeypadUmsFileManager();
            }
          }
        }

        return _instance;
      }
    }

    public IUmsLabelsFileGenerator CreateLabelsUmsFileGenerator()
    {
      return new LabelsGenerator();
    }

    public IUmsFontsFileGenerator CreateFontsUmsFileGenerator()
    {
      return new FontsGenerator();
    }

    public IUmsFileGenerator CreateScreensUmsFileGenerator()
    {
      throw new System.NotImplementedException();
    }
  }
}
