/*
 * Reads and writes zero-terminated code page 437 strings, and quoted text.
 */
using System.Text;

namespace ElveBex.Classes.Daten.Fields.Helpers {
    public struct String {
        public static string ToValue(byte[] bytes, ref int offset) {
            var length = 0;
            // Scans from offset to the first zero byte; offset then moves past that terminator.
            for (var i = offset; i < bytes.Length; i++) {
                if (bytes[i] == 0) {
                    length = i - offset;
                    break;
                }
            }
            var result = Encoding.GetEncoding(437).GetString(bytes, offset, length);
            offset += length + 1;
            return result;
        }
        public static string ToValue(string data) {
            // Removes one character at each end, so "\"ab\"" gives "ab".
            return data.Substring(1, data.Length - 2);
        }

        public static string ToString(string value) {
            return "\"" + value + "\"";
        }

        public static byte[] ToBytes(string value) {
            // Adds a single zero byte as the terminator, so "ab" becomes 61 62 00.
            return DatenByte.Merge(Encoding.GetEncoding(437).GetBytes(value), new byte[1]);
        }
    }
}
