/*
 * Converts option bytes between a binary block with a one-byte length and one of two text forms.
 * With parse false the text is plain hex, two digits per byte. With parse true each character maps
 * to its own code, except that 'S' is followed by four hex digits stored as a 16-bit value, three
 * bytes in all. A further ToString shows each 'S' reference as the keyword it names in an aswList.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields.Helpers {
    public struct OptionArray {
        public static byte[] ToValue(byte[] bytes, ref int offset) {
            var length = bytes[offset++];
            var result = new byte[length];

            for (var i = 0; i < length; i++) {
                result[i] = bytes[offset++];
            }
            return result;
        }

        public static byte[] ToValue(string data) {
            return ToValue(data, false);
        }

        public static byte[] ToValue(string data, bool parse) {
            if (parse) {
                var values = new List<byte>();
                for (var i = 0; i < data.Length; i++) {
                    values.Add((byte)data[i]);
                    // Example: "xS0012" gives 78 53 12 00. The index then skips the four digits
                    // just consumed.
                    if (data[i] == 'S') {
                        ushort add;
                        if (!UInt16.TryParse(data.Substring(i + 1, 4), NumberStyles.HexNumber, null, out add)) {
                            throw new Exception($"\"{data}\" is not a valid option array.");
                        }
                        values.AddRange(BitConverter.GetBytes(add));
                        i += 4;
                    }
                }
                return values.ToArray();
            }
            // The plain form reads pairs of hex digits, so "0AFF" gives {0x0A,0xFF}.
            var result = new byte[data.Length / 2];
            for (var i = 0; i < result.Length; i++) {
                byte add;
                if (!byte.TryParse(data.Substring(i * 2, 2), NumberStyles.HexNumber, null, out add)) {
                    throw new Exception($"\"{data}\" is not a valid option array.");
                }
                result[i] = add;
            }
            return result;
        }

        public static string ToString(byte[] value) {
            return ToString(value, false);
        }

        public static string ToString(byte[] value, bool parse) {
            if (parse) {
                var sb = new StringBuilder();
                for (var i = 0; i < value.Length; i++) {
                    sb.Append(Encoding.GetEncoding(437).GetString(value, i, 1));
                    if (value[i] == 'S') {
                        sb.AppendFormat("{0:X4}", BitConverter.ToUInt16(value, i + 1));
                        // Only two bytes follow an 'S' in the binary form, so i moves by 2 to
                        // reach the byte after the value.
                        i += 2;
                    }
                }
                return sb.ToString();
            }
            var sb1 = new StringBuilder();
            foreach (var b in value) {
                sb1.Append(b.ToString("X2"));
            }
            return sb1.ToString();
        }
        public static string ToString(byte[] value, KeywordList aswList) {
            var sb = new StringBuilder();
            for (var i = 0; i < value.Length; i++) {
                if (value[i] == 'S') {
                    // The 16-bit value after 'S' is the key into aswList, and its keyword text
                    // replaces the three bytes.
                    sb.Append(aswList[BitConverter.ToUInt16(value, i + 1)]);
                    i += 2;
                } else {
                    sb.Append(Encoding.GetEncoding(437).GetString(value, i, 1));
                }
            }
            return sb.ToString();
        }

        public static byte[] ToBytes(byte[] value) {
            // The length is cast to a byte, so the prefix is correct only for blocks of at most
            // 255 bytes.
            var length = (byte)value.Length;
            var result = new byte[length + 1];

            result[0] = length;
            for (var i = 0; i < length; i++) {
                result[i + 1] = value[i];
            }
            return result;
        }
    }
}
