/*
 * Converts byte arrays between a length-prefixed binary form and a bracketed list of hex bytes,
 * delegating each element to Byte. The prefix is one byte when single is true, otherwise a 16-bit
 * word read through Word.
 */
using System;
using System.Text;

namespace ElveBex.Classes.Daten.Fields.Helpers {
    public struct ByteCollection {
        public static byte[] ToValue(byte[] bytes, ref int offset) {
            return ToValue(bytes, false, ref offset);
        }

        public static byte[] ToValue(byte[] bytes, bool single, ref int offset) {
            // The prefix is consumed first, so offset ends just past the last element.
            var length = single ? bytes[offset++] : Word.ToValue(bytes, ref offset);
            var result = new byte[length];
            for (var i = 0; i < length; i++) {
                result[i] = Byte.ToValue(bytes, ref offset);
            }
            return result;
        }

        public static byte[] ToValue(string data) {
            // Either bracket kind is accepted at each end and empty entries are dropped, so
            // "{0A,FF)" gives {0x0A,0xFF} and "{}" gives an empty array.
            if (data.Length >= 2 && (data[0] == '{' || data[0] == '(') && (data[data.Length - 1] == '}' || data[data.Length - 1] == ')')) {
                var items = data.Substring(1, data.Length - 2).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                var result = new byte[items.Length];
                for (var i = 0; i < result.Length; i++) {
                    result[i] = Byte.ToValue(items[i]);
                }
                return result;
            }
            throw new Exception($"\"{data}\" is not a valid byte collection.");
        }

        /// <summary>
        /// Gives bare comma-joined hex with no brackets, e.g. {0x0A,0xFF} becomes "0A,FF".
        /// </summary>
        public static string ToString(byte[] values) {
            var sb = new StringBuilder();
            for (var i = 0; i < values.Length; i++) {
                if (i > 0) {
                    sb.Append(",");
                }
                sb.Append(Byte.ToString(values[i]));
            }
            return sb.ToString();
        }

        public static byte[] ToBytes(byte[] values) {
            return ToBytes(values, false);
        }

        public static byte[] ToBytes(byte[] values, bool single) {
            // With single false a length of 3 becomes the prefix 03 00. The cast keeps only the
            // low bits of a longer length.
            return DatenByte.Merge(single ? new[] { (byte)values.Length } : BitConverter.GetBytes((ushort)values.Length), values);
        }
    }
}
