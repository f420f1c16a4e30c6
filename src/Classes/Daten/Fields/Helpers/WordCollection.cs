/*
 * Converts arrays of 16-bit words between a count-prefixed binary run and a bracketed comma list
 * of hex words. The count is one byte when single is true, otherwise itself a 16-bit word. The
 * default binary form is therefore the count, then two bytes per element.
 */
using System;
using System.Text;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields.Helpers {
    public struct WordCollection {
        public static UInt16[] ToValue(byte[] bytes, ref int offset) {
            return ToValue(bytes, false, ref offset);
        }

        public static UInt16[] ToValue(byte[] bytes, bool single, ref int offset) {
            // Example on a little-endian machine: bytes 02 00 34 12 78 56 read as {0x1234,
            // 0x5678}, and offset moves by 6.
            var length = single ? bytes[offset++] : Word.ToValue(bytes, ref offset);
            var result = new UInt16[length];
            for (var i = 0; i < length; i++) {
                result[i] = Word.ToValue(bytes, ref offset);
            }
            return result;
        }
        public static UInt16[] ToValue(string data) {
            // Every entry is parsed as hex, so "{1234,5678}" gives {0x1234,0x5678}. An entry that
            // is not hex throws from Word.
            if (data.Length >= 2 && (data[0] == '{' || data[0] == '(') && (data[data.Length - 1] == '}' || data[data.Length - 1] == ')')) {
                var items = data.Substring(1, data.Length - 2).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                var result = new UInt16[items.Length];
                for (var i = 0; i < result.Length; i++) {
                    result[i] = Word.ToValue(items[i]);
                }
                return result;
            }
            throw new Exception($"\"{data}\" is not a valid word collection.");
        }

        public static string ToString(UInt16[] values) {
            return ToString(values, null);
        }

        /// <summary>
        /// A non-null swList turns each word into its keyword. The one-argument overload passes
        /// null and keeps hex.
        /// </summary>
        public static string ToString(UInt16[] values, KeywordList swList) {
            var sb = new StringBuilder();
            for (var i = 0; i < values.Length; i++) {
                if (i > 0) {
                    sb.Append(",");
                }
                sb.Append(Word.ToString(values[i], swList));
            }
            return sb.ToString();
        }

        public static byte[] ToBytes(UInt16[] values) {
            return ToBytes(values, false);
        }

        public static byte[] ToBytes(UInt16[] values, bool single) {
            var bytesList = new byte[values.Length + 1][];
            bytesList[0] = single ? new[] { (byte)values.Length } : BitConverter.GetBytes((ushort)values.Length);
            for (var i = 0; i < values.Length; i++) {
                bytesList[i + 1] = Word.ToBytes(values[i]);
            }
            return DatenByte.Merge(bytesList);
        }
    }
}
