/*
 * Formats tooltip text: long strings are wrapped at spaces into rows of about 128 characters, and
 * DataRows are listed one per line, cut off after eight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ElveBex.Classes.StringWriters.Helpers;

namespace ElveBex.Classes.Functions.Helpers {
    /// <summary>
    /// Trim long (> 128) strings into 128 length rows with indent
    /// </summary>
    public struct ToolTipTrim {

        public static string ToString(string value) {
            return ToString(value, true);
        }

        public static string ToString(string value, bool indent) {
            // Strings of up to 128 characters return unchanged.
            if (value.Length > 128) {
                var words = value.Split(' ');
                IList<string> texts = new List<string>();
                texts.Add(string.Empty);
                int i = 0;
                foreach (var word in words) {
                    // A row breaks when its length plus the next word passes 128; the indent
                    // counts toward that length, and a word longer than 128 still sits whole on
                    // one row.
                    if (texts[i].Length + word.Length > 128) {
                        texts.Add(indent ? "    " : string.Empty);
                        i++;
                    }
                    texts[i] += word + " ";
                }
                return string.Join(Environment.NewLine, texts.ToArray());
            }
            return value;
        }

        public static string ToString(DataRows dataRows) {
            return ToString(dataRows, false);
        }

        public static string ToString(DataRows dataRows, bool masked) {
            var toolTipText = new StringBuilder();
            for (int i = 0; i < dataRows.Count; i++) {
                if (i > 0) toolTipText.AppendLine();
                // Eight rows at most are shown; the ninth line becomes "..." instead of further
                // data.
                if (i == 8) {
                    toolTipText.Append("...");
                    break;
                }
                toolTipText.Append(masked ? dataRows[i].Masked : dataRows[i].Data);
            }
            return toolTipText.ToString();
        }
    }

}
