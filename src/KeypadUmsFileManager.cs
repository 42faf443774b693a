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
        // Check and assignment are not atomic as a pair, so concurrent first calls can create more
        // than one instance.
        if (_instance == null)
        {
          lock (Lock)
          {
            _instance = new KeypadUmsFileManager();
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
