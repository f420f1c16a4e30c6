/*
 * Converts a 32-bit value between four bytes in BitConverter's byte order, read at an advancing
 * offset, and eight hex digits. For example 0x1234 becomes "00001234" and back; text that is not
 * hex throws.
 */
using System;

namespace ElveBex.Classes.Daten.Fields.Helpers {
    public struct LongWord {
        public static uint ToValue(byte[] bytes, ref int offset) {
            var result = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            return result;
        }

        public static uint ToValue(string data) {
            uint result;
            if (UInt32.TryParse(data, System.Globalization.NumberStyles.HexNumber, null, out result)) {
                return result;
            }
            throw new Exception($"\"{data}\" is not a valid longword.");
        }

        public static string ToString(uint value) {
            return value.ToString("X8");
        }

        public static byte[] ToBytes(uint value) {
            return BitConverter.GetBytes(value);
        }
    }
}
