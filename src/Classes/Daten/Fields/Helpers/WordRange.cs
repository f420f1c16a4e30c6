/*
 * Converts a pair of 16-bit words between four bytes and text of the form "XXXX-XXXX".
 */
using System;

namespace ElveBex.Classes.Daten.Fields.Helpers {
    public struct WordRange {
        public static UshortUshort ToValue(byte[] bytes, ref int offset) {
            // Object initializers run in order, so Value1 is read before Value2, and each read
            // moves offset by two.
            return new UshortUshort {
                Value1 = Word.ToValue(bytes, ref offset),
                Value2 = Word.ToValue(bytes, ref offset),
            };
        }
        public static UshortUshort ToValue(string data) {
            // Exactly one '-' is needed: "0010-00FF" gives (0x0010, 0x00FF), while "10" or "1-2-3"
            // throws.
            var items = data.Split(new[] { '-' }, StringSplitOptions.None);
            if (items.Length == 2) {
                return new UshortUshort { Value1 = Word.ToValue(items[0]), Value2 = Word.ToValue(items[1]) };
            }
            throw new Exception($"\"{data}\" is not a valid word range.");
        }

        public static string ToString(UshortUshort value) {
            return $"{value.Value1:X4}-{value.Value2:X4}";
        }

        public static byte[] ToBytes(UshortUshort value) {
            return DatenByte.Merge(BitConverter.GetBytes(value.Value1), BitConverter.GetBytes(value.Value2));
        }
    }
}
