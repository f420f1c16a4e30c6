/*
 * Plain mutable pair of two 16-bit unsigned values.
 */
namespace ElveBex.Classes.Daten
{
    public struct ushortushort
    {
        public ushort Value1 { get; set; }
        public ushort Value2 { get; set; }
    }
}
