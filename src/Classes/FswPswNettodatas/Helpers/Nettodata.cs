/*
 * Static helpers that split and join 16-bit words and pack a block number with an 8-bit address.
 */
namespace ElveBex.Classes.FswPswNettodatas.Helpers
{
	public struct Nettodata
	{
        public static byte LowByte(ushort word) { return (byte)(word & 0xFF); }

        public static byte HighByte(ushort word) { return (byte)(word >> 8); }

        public static ushort Word(byte highByte, byte lowByte) { return (ushort)((highByte << 8) + lowByte); }

        /// <summary>
        /// Block 0x12 with address 0x34 in word mode gives 0x121A, and Address(0x121A, true)
        /// returns 0x34; the odd address 0x35 also packs to 0x121A.
        /// </summary>
        public static uint BlockAddress(uint block, uint address, bool isWord) { return (block << 8) + (isWord ? address / 2 : address); }

        public static uint Block(uint blockAddress) { return blockAddress >> 8; }

        public static uint Address(uint blockAddress, bool isWord) { return (isWord ? (blockAddress & 0xFF) * 2 : blockAddress & 0xFF); }
	}
}
