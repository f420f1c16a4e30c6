/*
 * Converts string arrays between a count-prefixed run of zero-terminated code page 437 strings and
 * a bracketed comma list of quoted strings, handling each element through String. The count prefix
 * is one byte when single is true, otherwise a 16-bit word.
 */
using System;
using System.Text;

namespace ElveBex.Classes.Daten.Fields.Helpers {
    public struct StringCollection {
        public static string[] ToValue(byte[] bytes, ref int offset) {
            return ToValue(bytes, false, ref offset);
        }

        public static string[] ToValue(byte[] bytes, bool single, ref int offset) {
            // The strings carry no length of their own. Each read depends on String finding the
            // next zero byte and moving the shared offset past it.
            var length = single ? bytes[offset++] : Word.ToValue(bytes, ref offset);
            var result = new string[length];
            for (var i = 0; i < length; i++) {
                result[i] = String.ToValue(bytes, ref offset);
            }
            return result;
        }
        public static string[] ToValue(string data) {
            // Items are split on every comma before each loses its outer characters, so
            // "{\"a\",\"b\"}" yields a and b.
            if (data.Length >= 2 && (data[0] == '{' || data[0] == '(') && (data[data.Length - 1] == '}' || data[data.Length - 1] == ')')) {
                var items = data.Substring(1, data.Length - 2).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                var result = new string[items.Length];
                for (var i = 0; i < result.Length; i++) {
                    result[i] = String.ToValue(items[i]);
                }
                return result;
            }
            throw new Exception($"\"{data}\" is not a valid string collection.");
        }

        /// <summary>
        /// Each value is quoted again and joined with commas, without outer brackets.
        /// </summary>
        public static string ToString(string[] values) {
            var sb = new StringBuilder();
            for (var i = 0; i < values.Length; i++) {
                if (i > 0) {
                    sb.Append(",");
                }
                sb.Append(String.ToString(values[i]));
            }
            return sb.ToString();
        }

        public static byte[] ToBytes(string[] values) {
            return ToBytes(values, false);
        }

        public static byte[] ToBytes(string[] values, bool single) {
            var bytesList = new byte[values.Length + 1][];
            // Example with single false: {"a"} becomes 01 00 61 00.
            bytesList[0] = single ? new[] { (byte)values.Length } : BitConverter.GetBytes((ushort)values.Length);
            for (var i = 0; i < values.Length; i++) {
                bytesList[i + 1] = String.ToBytes(values[i]);
            }
            return DatenByte.Merge(bytesList);
        }
    }
}
