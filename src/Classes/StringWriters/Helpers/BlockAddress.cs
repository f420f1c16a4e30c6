/*
 * Combines a block number and an address into one value and formats it as eight hex digits or as
 * decimal, with every overload funnelling into the five-argument form.
 */
namespace ElveBex.Classes.StringWriters.Helpers
{
    public struct BlockAddress
    {
        #region ToString
        /// <summary>
        /// Only the first block of the array is used, and an empty array counts as block 0.
        /// </summary>
        public static string ToString(uint[] block, uint address)
        {
            return ToString(true, block.Length != 0 ? block[0] : 0, address, false);
        }

        public static string ToString(uint block, uint address)
        {
            return ToString(true, block, address, false);
        }

        public static string ToString(uint block, uint address, bool decimalMode)
        {
            return ToString(true, block, address, decimalMode);
        }

        public static string ToString(bool show, uint block, uint address)
        {
            return ToString(show, block, address, false);
        }

        public static string ToString(bool show, uint block, uint address, bool decimalMode)
        {
            if (!show)
            {
                return string.Empty;
            }

            // The block is shifted into the bits above the low byte and the address is added, so
            // block 0x12 with address 0x34 gives 0x1234, formatted as "00001234", or as "4660" in
            // decimal mode. Because the address is added rather than masked, an address above 0xFF
            // carries into the block bits.
            uint value = block << 8;
            value += address;
            return value.ToString(decimalMode ? string.Empty : "X8");
        }

        public static string ToString(uint value)
        {
            return ToString(true, value);
        }

        public static string ToString(bool show, uint value)
        {
            return show ? value.ToString("X8") : string.Empty;
        }
        #endregion
    }
}
