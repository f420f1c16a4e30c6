/*
 * Formats unsigned integers as fixed-width hexadecimal, plain decimal or zero-padded binary text,
 * and parses a byte back from any of the three. Formatting and parsing take the same
 * NumeralSystems value, so text produced for a byte parses back to that byte. An unlisted system
 * gives null when formatting and false when parsing.
 */
using System;
using System.Globalization;

namespace ElveBex.Classes
{
    public struct NumeralConversion
    {
        public static string ToString(byte value, NumeralSystems numeralSystem)
        {
            switch (numeralSystem)
            {
                case NumeralSystems.Hexadecimal:
                    // Width follows the type's size: a byte always takes two hex digits, so 10
                    // becomes "0A", and ushort and uint use four and eight.
                    return value.ToString("X2");
                case NumeralSystems.Decimal:
                    return value.ToString();
                case NumeralSystems.Binary:
                    // Padding to 8 bits keeps leading zeros, so 5 becomes "00000101".
                    return Convert.ToString(value, 2).PadLeft(8, '0');
                default:
                    return null;
            }
        }

        public static string ToString(ushort value, NumeralSystems numeralSystem)
        {
            switch (numeralSystem)
            {
                case NumeralSystems.Hexadecimal:
                    return value.ToString("X4");
                case NumeralSystems.Decimal:
                    return value.ToString();
                case NumeralSystems.Binary:
                    return Convert.ToString(value, 2).PadLeft(16, '0');
                default:
                    return null;
            }
        }

        public static string ToString(uint value, NumeralSystems numeralSystem)
        {
            switch (numeralSystem)
            {
                case NumeralSystems.Hexadecimal:
                    return value.ToString("X8");
                case NumeralSystems.Decimal:
                    return value.ToString();
                case NumeralSystems.Binary:
                    return Convert.ToString(value, 2).PadLeft(32, '0');
                default:
                    return null;
            }
        }

        public static bool TryParseByte(string value, NumeralSystems numeralSystem, out byte result)
        {
            switch (numeralSystem)
            {
                case NumeralSystems.Hexadecimal:
                    // HexNumber accepts hex digits with surrounding white space but no "0x"
                    // prefix, so "ff" yields 255.
                    return byte.TryParse(value, NumberStyles.HexNumber, null, out result);
                case NumeralSystems.Decimal:
                    return byte.TryParse(value, NumberStyles.Integer, null, out result);
                case NumeralSystems.Binary:
                    return TryParseBinaryByte(value, out result);
                default:
                    result = 0;
                    return false;
            }
        }

        private static bool TryParseBinaryByte(string value, out byte result)
        {
            const int fromBase = 2;

            // Any exception from the conversion becomes a false result with 0, for example a digit
            // other than 0 or 1, or "100000000", which exceeds 255.
            try
            {
                result = Convert.ToByte(value, fromBase);
                return true;
            }
            catch
            {
                result = 0;
                return false;
            }
        }
    }
}
