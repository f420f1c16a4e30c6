/*
 * Selects hexadecimal, decimal or binary as the numeral system.
 */
namespace ElveBex.Classes
{
    public enum NumeralSystems
    {
        /// <summary>Hexadecimal</summary>
        Hexadecimal,
        /// <summary>Decimal</summary>
        Decimal,
        /// <summary>Binary</summary>
        Binary
    }
}
