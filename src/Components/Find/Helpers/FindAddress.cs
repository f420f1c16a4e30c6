using ElveBex.Components.Find.Enumerations;

namespace ElveBex.Components.Find.Helpers
{
    public static class FindAddress
    {
        /// <summary>
        /// Matches the entered address against the start of a function (Exact) or against any of
        /// its length bytes (InRange).
        /// </summary>
        public static bool IsMatch(uint blockAddress, ushort length, uint address, FindAddressMatches match)
        {
            if (match == FindAddressMatches.InRange)
            {
                return address >= blockAddress && address - blockAddress < length;
            }
            return address == blockAddress;
        }
    }
}
