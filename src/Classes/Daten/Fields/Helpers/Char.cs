/*
 * Maps a char to and from one raw byte, keeping only its low 8 bits when writing, and to and from
 * one-character text; empty or longer text throws.
 */
using System;

namespace ElveBex.Classes.Daten.Fields.Helpers {
    public struct Char {
        public static char ToValue(byte[] bytes, ref int offset) {
            return (char) bytes[offset++];
        }

        public static char ToValue(string data) {
            if (data.Length == 1) {
                return data[0];
            }
            throw new Exception($"\"{data}\" is not a valid character.");
        }
        public static string ToString(char value) {
            return value.ToString();
        }

        public static byte[] ToBytes(char value) {
            return new[] { (byte)value };
        }
    }
}
