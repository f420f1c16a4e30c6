/*
 * Plain pair of two independently settable ushort values.
 */
namespace ElveBex.Classes.Daten
{
  public struct UshortUshort
  {
    public ushort Value1
    {
      get; set;
    }

    public ushort Value2
    {
      get; set;
    }
  }
}
