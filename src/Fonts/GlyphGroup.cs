/*
 * An immutable pair of 16-bit glyph codes. FontGeneration treats the pair as an inclusive range
 * when it marks which glyphs are encoded.
 */
namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Fonts
{
  public class GlyphGroup
  {
    ushort startValue;
    ushort stopValue;

    public GlyphGroup(ushort startValue, ushort stopValue)
    {
      this.startValue = startValue;
      this.stopValue = stopValue;
    }

    public ushort StartValue
    {
      get
      {
        return startValue;
      }
    }

    public ushort StopValue
    {
      get
      {
        return stopValue;
      }
    }

  }
}
