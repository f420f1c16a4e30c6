using System;

namespace ElveBex.Components.HexTraces
{
    public class AddressSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Address of the byte picked in the hex trace viewer.
        /// </summary>
        public uint Address { get; }

        public AddressSelectedEventArgs(uint address)
        {
            Address = address;
        }
    }
}
