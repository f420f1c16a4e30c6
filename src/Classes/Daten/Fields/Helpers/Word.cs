/*
 * Converts a 16-bit word between two bytes in BitConverter order, read at an advancing offset, and
 * four hex digits, so 0x0012 becomes "0012" and back. The collection helpers also use it to read
 * their 16-bit count prefix.
 */
using System;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields.Helpers {
    public struct Word {
        public static UInt16 ToValue(byte[] bytes, ref int offset) {
            var result = BitConverter.ToUInt16(bytes, offset);
            offset += 2;
            return result;
        }

        public static UInt16 ToValue(string data) {
            ushort result;
            if (UInt16.TryParse(data, System.Globalization.NumberStyles.HexNumber, null, out result)) {
                return result;
            }
            throw new Exception($"\"{data}\" is not a valid word.");
        }

        public static string ToString(UInt16 value, KeywordList swList) {
            // With a keyword list, the word is shown as the keyword its value indexes instead of
            // as hex.
            return swList == null ? ToString(value) : swList[value];
        }

        public static string ToString(UInt16 value) {
            return value.ToString("X4");
        }

        public static byte[] ToBytes(UInt16 value) {
            return BitConverter.GetBytes(value);
        }
    }
}
