/*
 * Formats a length in the chosen numeral system, hexadecimal by default, and returns an empty
 * string when show is false.
 */
namespace ElveBex.Classes.StringWriters.Helpers
{
    public struct Length
    {
        #region ToString
        public static string ToString(ushort value)
        {
            return ToString(true, value);
        }

        public static string ToString(ushort value, NumeralSystems numeralSystem)
        {
            return ToString(true, value, numeralSystem);
        }

        public static string ToString(bool show, ushort value)
        {
            return ToString(show, value, NumeralSystems.Hexadecimal);
        }

        public static string ToString(bool show, ushort value, NumeralSystems numeralSystem)
        {
            if (!show)
            {
                return string.Empty;
            }

            // Values up to 255 are cast to byte so that NumeralConversion's byte overload formats
            // them, and larger values use the ushort overload.
            return value > 255 ? NumeralConversion.ToString(value, numeralSystem) : NumeralConversion.ToString((byte)value, numeralSystem);
        }
        #endregion
    }
}
