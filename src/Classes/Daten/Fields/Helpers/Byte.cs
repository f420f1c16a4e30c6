/*
 * Converts one byte between its raw form, read at an advancing offset, and two hex digits, so 0x0A
 * becomes "0A" and back. Text that is not hex throws.
 */
using System;

namespace ElveBex.Classes.Daten.Fields.Helpers {
    public struct Byte {
        public static byte ToValue(byte[] bytes, ref int offset) {
            return bytes[offset++];
        }

        public static byte ToValue(string data) {
            byte result;
            if (byte.TryParse(data, System.Globalization.NumberStyles.HexNumber, null, out result)) {
                return result;
            }
            throw new Exception($"\"{data}\" is not a valid byte.");
        }

        public static string ToString(byte value) {
            return value.ToString("X2");
        }

        public static byte[] ToBytes(byte value) {
            return new[] { value };
        }
    }
}
