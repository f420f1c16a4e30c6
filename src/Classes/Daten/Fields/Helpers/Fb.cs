/*
 * Handles an FB flag that is stored as the character code of '0' or '1' (0x30 or 0x31), not as 0
 * or 1. Parsing accepts only those two characters, and ToString casts the byte back to its
 * character.
 */
using System;

namespace ElveBex.Classes.Daten.Fields.Helpers {
    public struct Fb {
        public static byte ToValue(byte[] bytes, ref int offset) {
            return bytes[offset++];
        }

        public static byte ToValue(string data) {
            if (data.Length == 1) {
                if (data == "0" || data == "1") {
                    return (byte)data[0];
                }
            }
            throw new Exception($"\"{data}\" is not a valid value for FB. Only \"0\" and \"1\" allowed.");
        }
        public static string ToString(byte value) {
            return ((char)value).ToString();
        }

        public static byte[] ToBytes(byte value) {
            return new[] { value };
        }
    }
}
