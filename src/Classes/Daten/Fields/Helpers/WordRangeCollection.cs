/*
 * Converts arrays of word ranges between a count-prefixed run of four-byte pairs and a bracketed
 * comma list of "XXXX-XXXX" texts, delegating each element to WordRange. The count prefix is one
 * byte when single is true, otherwise a 16-bit word.
 */
using System;
using System.Text;

namespace ElveBex.Classes.Daten.Fields.Helpers {
    public struct WordRangeCollection {
        public static UshortUshort[] ToValue(byte[] bytes, ref int offset) {
            return ToValue(bytes, false, ref offset);
        }

        public static UshortUshort[] ToValue(byte[] bytes, bool single, ref int offset) {
            // Each range takes four bytes, so with the 16-bit prefix a count of 2 uses 2 + 8 = 10
            // bytes.
            var length = single ? bytes[offset++] : Word.ToValue(bytes, ref offset);
            var result = new UshortUshort[length];
            for (var i = 0; i < length; i++) {
                result[i] = WordRange.ToValue(bytes, ref offset);
            }
            return result;
        }
        public static UshortUshort[] ToValue(string data) {
            // Commas separate ranges and dashes separate the two ends, so "{0000-000F,0010-001F}"
            // yields two ranges.
            if (data.Length >= 2 && (data[0] == '{' || data[0] == '(') && (data[data.Length - 1] == '}' || data[data.Length - 1] == ')')) {
                var items = data.Substring(1, data.Length - 2).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                var result = new UshortUshort[items.Length];
                for (var i = 0; i < result.Length; i++) {
                    result[i] = WordRange.ToValue(items[i]);
                }
                return result;
            }
            throw new Exception($"\"{data}\" is not a valid word range collection.");
        }

        /// <summary>
        /// The output has no brackets, e.g. "0000-000F,0010-001F".
        /// </summary>
        public static string ToString(UshortUshort[] values) {
            var sb = new StringBuilder();
            for (var i = 0; i < values.Length; i++) {
                if (i > 0) {
                    sb.Append(",");
                }
                sb.Append(WordRange.ToString(values[i]));
            }
            return sb.ToString();
        }

        public static byte[] ToBytes(UshortUshort[] values) {
            return ToBytes(values, false);
        }

        public static byte[] ToBytes(UshortUshort[] values, bool single) {
            var bytesList = new byte[values.Length + 1][];
            // The count is written first, so a reader knows how many four-byte pairs follow.
            bytesList[0] = single ? new[] { (byte)values.Length } : BitConverter.GetBytes((ushort)values.Length);
            for (var i = 0; i < values.Length; i++) {
                bytesList[i + 1] = WordRange.ToBytes(values[i]);
            }
            return DatenByte.Merge(bytesList);
        }
    }
}
