/*
 * Handles a V/N marker stored as the character code of 'V' or 'N'. Parsing accepts only those
 * single letters and throws otherwise, and ToString casts the byte back to its letter.
 */
using System;

namespace ElveBex.Classes.Daten.Fields.Helpers {
    public struct Vn {
        public static byte ToValue(byte[] bytes, ref int offset) {
            return bytes[offset++];
        }

        public static byte ToValue(string data) {
            if (data.Length == 1) {
                if (data == "V" || data == "N") {
                    return (byte)data[0];
                }
            }
            throw new Exception($"\"{data}\" is not a valid value for VN. Only \"V\" and \"N\" allowed.");
        }
        public static string ToString(byte value) {
            return ((char)value).ToString();
        }

        public static byte[] ToBytes(byte value) {
            return new[] { value };
        }
    }
}
