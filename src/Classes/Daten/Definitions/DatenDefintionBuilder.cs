/*
 * Turns DATEN definition records into definition objects, read from either binary records or lines
 * of a disassembled text file, and appends each to the passed DatenDefinitions. Both
 * BuildDefinition overloads return false to tell the caller to stop reading. StripDataformat
 * reduces a format string to its type letters.
 */
using System;
using System.Text;

namespace ElveBex.Classes.Daten.Definitions
{
    public class DatenDefintionBuilder
    {
        public static bool BuildDefinition(byte[] bytes, DatenDefinitions definitions)
        {
            // The record kind is the 16-bit value at byte offset 1; unknown kinds add nothing but
            // still return true, so reading goes on.
            ushort ushortValue = BitConverter.ToUInt16(bytes, 1);
            if (ushortValue == 0x0100)
                definitions.Add(new SIGNATURE1(ushortValue, bytes), true); // adding signature structure
            else if (ushortValue == 0x0200)
                definitions.Add(new SIGNATURE2(ushortValue, bytes), true); // adding signature structure
            else if (ushortValue == 0x0300)
                definitions.Add(new ID_NAME(ushortValue, bytes), true);
            else if (ushortValue == 0x0400)
                definitions.Add(new DATAFORMAT(ushortValue, bytes), true);
            else if (ushortValue == 0x0500)
                definitions.Add(new DATANAMES(ushortValue, bytes), true);
            else if (ushortValue == 0xff00)
                return false; // end of definitions
            return true;
        }

        public static bool BuildDefinition(string line, DatenDefinitions definitions)
        {
            // A line of exactly 15 dashes ends the text section; the result is true only when
            // exactly two definitions were collected.
            if (line == String.Empty.PadRight(15, '-'))
                return (definitions.Count == 2);

            string[] split;
            // A data line "id - name - format - names" yields one ID_NAME, one DATAFORMAT and one
            // DATANAMES; an extra dash inside a field changes the part count, so the line falls
            // through.
            if ((line != null) && ((split = line.Split('-')).Length == 4))
            {
                definitions.Add(new ID_NAME(split[0].Trim(), split[1].Trim()));
                definitions.Add(new DATAFORMAT(split[2].Trim()));
                definitions.Add(new DATANAMES(split[3].Trim()));
            }
            else if ((line != null) && ((split = line.Split(new[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries)).Length == 3) && (split[0] == "SIGNATURE") && (split[1].Length == 14) && (split[2].Length == 2))
            {
                // Splits the 14-character signature into seven 2-character pieces, e.g.
                // "AABBCCDDEEFF00" becomes "AA", "BB" and so on up to "00"; a null line or any
                // other shape throws.
                var s = new string[7]; for (var b = 0; b < s.Length; b++) s[b] = split[1].Substring(b * 2, 2);
                definitions.Add(new SIGNATURE1(s));
                definitions.Add(new SIGNATURE2(new[] { split[2] }));
            }
            else throw new Exception("Invalid definition syntax. Not a valid disassembled DATEN file.");
            return true;
        }

        public static string StripDataformat(string dataformat)
        {
            var result = new StringBuilder();

            // Keeps only W, S, A, B and L, in their order, so "W,S:B x" gives "WSB".
            foreach (char c in dataformat)
                switch (c) // Check if char is one of this character's
                {
                    case 'W':
                    case 'S':
                    case 'A':
                    case 'B':
                    case 'L':
                        result.Append(c);
                        break;
                    default:
                        break;
                }
            return result.ToString();
        }
    }
}
