/*
 * Converts an operation sequence between a byte block with a one-byte length and text in which
 * each of the markers '!', '+', '-' and '>' is followed by four hex digits. In bytes a marker
 * takes five bytes: the marker itself, the 16-bit value in BitConverter order, and two zero bytes.
 * Every other character takes one byte.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ElveBex.Classes.Daten.Fields.Helpers {
    public struct OperationArray {
        public static byte[] ToValue(byte[] bytes, ref int offset) {
            // The prefix here is always one byte, so a block holds at most 255 bytes.
            var length = bytes[offset++];
            var result = new byte[length];

            for (var i = 0; i < length; i++) {
                result[i] = bytes[offset++];
            }
            return result;
        }
        public static byte[] ToValue(string data) {
            var values = new List<byte>();
            for (var i = 0; i < data.Length; i++) {
                values.Add((byte)data[i]);
                if (data[i] == '!' || data[i] == '+' || data[i] == '-' || data[i] == '>') {
                    ushort add;
                    // Example: "+0010" gives 2B 10 00 00 00. If fewer than four characters follow
                    // a marker, Substring throws.
                    if (!UInt16.TryParse(data.Substring(i + 1, 4), System.Globalization.NumberStyles.HexNumber, null, out add)) {
                        throw new Exception($"\"{data}\" is not a valid operation array.");
                    }
                    values.AddRange(BitConverter.GetBytes(add));
                    values.Add(0);
                    values.Add(0);
                    i += 4;
                }
            }
            return values.ToArray();
        }

        public static string ToString(byte[] value) {
            var sb = new StringBuilder();
            for (var i = 0; i < value.Length; i++) {
                // Bytes are shown through code page 437. After a marker, i skips the four
                // following bytes, whose value was just written as hex.
                sb.Append(Encoding.GetEncoding(437).GetString(value, i, 1));
                if (value[i] == '!' || value[i] == '+' || value[i] == '-' || value[i] == '>') {
                    sb.AppendFormat("{0:X4}", BitConverter.ToUInt16(value, i + 1));
                    i += 4;
                }
            }
            return sb.ToString();
        }

        public static byte[] ToBytes(byte[] value) {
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
