using System;
using System.Collections.Generic;
using System.Globalization;

namespace ElveBex.Components.Find
{
    /// <summary>
    /// A find box for data bytes in hex, separated by spaces or commas or written as one run of
    /// digit pairs (e.g. "0A 1B" or "0A1B").
    /// </summary>
    public class DataFindDropDown : FindDropDownBase
    {
        /// <summary>
        /// The entered bytes, null when the text does not parse.
        /// </summary>
        public byte[] Data => Parse(Text);

        protected override bool IsValidText(string text) => Parse(text) != null;

        private static byte[] Parse(string text)
        {
            var result = new List<byte>();
            foreach (var part in text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (part.Length > 2 && part.Length % 2 != 0) return null;

                for (var i = 0; i < part.Length; i += 2)
                {
                    byte value;
                    if (!byte.TryParse(part.Substring(i, Math.Min(2, part.Length - i)), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value)) return null;
                    result.Add(value);
                }
            }
            return result.Count > 0 ? result.ToArray() : null;
        }
    }
}
