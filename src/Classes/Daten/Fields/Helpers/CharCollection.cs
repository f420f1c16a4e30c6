/*
 * Converts char arrays between a length-prefixed byte form, one byte per char, and a bracketed
 * comma list of single characters. Reading and writing share the same prefix rule: one byte when
 * single is true, otherwise a 16-bit count.
 */
using System;
using System.Text;

namespace ElveBex.Classes.Daten.Fields.Helpers {
    public struct CharCollection {
        public static char[] ToValue(byte[] bytes, ref int offset) {
            return ToValue(bytes, false, ref offset);
        }

        public static char[] ToValue(byte[] bytes, bool single, ref int offset) {
            var length = single ? bytes[offset++] : Word.ToValue(bytes, ref offset);
            var result = new char[length];
            for (var i = 0; i < length; i++) {
                result[i] = Char.ToValue(bytes, ref offset);
            }
            return result;
        }
        public static char[] ToValue(string data) {
            // Every entry must be exactly one character, so a comma can never be an element.
            // "{a,b}" gives ['a','b'], while "{ab}" throws.
            if (data.Length >= 2 && (data[0] == '{' || data[0] == '(') && (data[data.Length - 1] == '}' || data[data.Length - 1] == ')')) {
                var items = data.Substring(1, data.Length - 2).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                var result = new char[items.Length];
                for (var i = 0; i < result.Length; i++) {
                    result[i] = Char.ToValue(items[i]);
                }
                return result;
            }
            throw new Exception($"\"{data}\" is not a valid character collection.");
        }

        /// <summary>
        /// Joins the characters with commas and no brackets, e.g. ['a','b'] gives "a,b".
        /// </summary>
        public static string ToString(char[] values) {
            var sb = new StringBuilder();
            for (var i = 0; i < values.Length; i++) {
                if (i > 0) {
                    sb.Append(",");
                }
                sb.Append(Char.ToString(values[i]));
            }
            return sb.ToString();
        }

        public static byte[] ToBytes(char[] values) {
            return ToBytes(values, false);
        }

        public static byte[] ToBytes(char[] values, bool single) {
            // Slot 0 holds the count prefix and slots 1 to n hold one byte per char, all merged in
            // order. For ['a','b'] with single false the result is 02 00 61 62.
            var bytesList = new byte[values.Length + 1][];
            bytesList[0] = single ? new[] { (byte)values.Length } : BitConverter.GetBytes((ushort)values.Length);
            for (var i = 0; i < values.Length; i++) {
                bytesList[i + 1] = Char.ToBytes(values[i]);
            }
            return DatenByte.Merge(bytesList);
        }
    }
}
