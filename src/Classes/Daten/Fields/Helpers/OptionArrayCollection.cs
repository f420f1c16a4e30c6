/*
 * Converts lists of option arrays between a count-prefixed series of OptionArray blocks and a
 * bracketed comma list of option texts. The outer count follows the single flag, one byte or a
 * 16-bit word, while each block keeps its own one-byte length. The parse flag picks plain hex or
 * 'S'-reference text, and every element uses the same choice.
 */
using System;
using System.Text;

namespace ElveBex.Classes.Daten.Fields.Helpers {
    public struct OptionArrayCollection {
        public static byte[][] ToValue(byte[] bytes, ref int offset) {
            return ToValue(bytes, false, ref offset);
        }

        public static byte[][] ToValue(byte[] bytes, bool single, ref int offset) {
            // Blocks are read one after another through the shared offset, so a wrong outer count
            // misaligns every later read.
            var length = single ? bytes[offset++] : Word.ToValue(bytes, ref offset);
            var result = new byte[length][];
            for (var i = 0; i < length; i++) {
                result[i] = OptionArray.ToValue(bytes, ref offset);
            }
            return result;
        }

        public static byte[][] ToValue(string data) {
            return ToValue(data, false);
        }

        public static byte[][] ToValue(string data, bool parse) {
            if (data.Length >= 2 && (data[0] == '{' || data[0] == '(') && (data[data.Length - 1] == '}' || data[data.Length - 1] == ')')) {
                // With parse false, "(0A01,FF)" yields {0x0A,0x01} and {0xFF}.
                var items = data.Substring(1, data.Length - 2).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                var result = new byte[items.Length][];
                for (var i = 0; i < result.Length; i++) {
                    result[i] = OptionArray.ToValue(items[i], parse);
                }
                return result;
            }
            throw new Exception($"\"{data}\" is not a valid option array collection.");
        }

        public static string ToString(byte[][] values) {
            return ToString(values, false);
        }

        /// <summary>
        /// Takes the same parse flag as ToValue, so text written in one form reads back in that
        /// form.
        /// </summary>
        public static string ToString(byte[][] values, bool parse) {
            var sb = new StringBuilder();
            for (var i = 0; i < values.Length; i++) {
                if (i > 0) {
                    sb.Append(",");
                }
                sb.Append(OptionArray.ToString(values[i], parse));
            }
            return sb.ToString();
        }

        public static byte[] ToBytes(byte[][] values) {
            return ToBytes(values, false);
        }
        public static byte[] ToBytes(byte[][] values, bool single) {
            var bytesList = new byte[values.Length + 1][];
            // For two blocks with single true, the output starts with 02, followed by each block's
            // length byte and contents.
            bytesList[0] = single ? new[] { (byte)values.Length } : BitConverter.GetBytes((ushort)values.Length);
            for (var i = 0; i < values.Length; i++) {
                bytesList[i + 1] = OptionArray.ToBytes(values[i]);
            }
            return DatenByte.Merge(bytesList);
        }
    }
}
