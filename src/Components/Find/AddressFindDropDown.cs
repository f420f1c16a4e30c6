using System.Globalization;

namespace ElveBex.Components.Find
{
    /// <summary>
    /// A find box for an address of up to 8 hex digits (block * 256 + address).
    /// </summary>
    public class AddressFindDropDown : FindDropDownBase
    {
        /// <summary>
        /// The entered address, 0 when the text does not parse.
        /// </summary>
        public uint Address
        {
            get
            {
                uint address;
                return TryParse(Text, out address) ? address : 0;
            }
        }

        protected override bool IsValidText(string text)
        {
            uint address;
            return TryParse(text, out address);
        }

        private static bool TryParse(string text, out uint address)
        {
            return uint.TryParse(text.Trim(), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out address);
        }
    }
}
