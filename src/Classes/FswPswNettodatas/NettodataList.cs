/*
 * Holds address entries keyed by packed block address and returns bytes for a requested range.
 * GetBytes maps each byte address to an entry and a half through GetNettodataListAddress. It
 * unmasks the data and records the mask bits it used as resolved, which CountUnresolved later
 * compares. IsWord, set when any added mask exceeds 0xFF, decides whether two byte addresses share
 * one entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElveBex.Classes.FswPswNettodatas.Helpers;
using ElveBex.Classes.StringWriters.Helpers;

namespace ElveBex.Classes.FswPswNettodatas
{
	public class NettodataList : List<NettodataListAddress>, ICloneable
	{
		public bool IsWord { get; set; }
		
		public NettodataList() : base()
		{
			
		}
		public NettodataList(bool isWord) : this()
		{
			IsWord = isWord;
		}
		
		public new void Add(uint blockAddress, ushort data, ushort mask, int length)
		{
			// IsWord is only ever switched on here, never back off.
			if (mask > 0xFF) IsWord = true;
			this.Add(new NettodataListAddress(blockAddress, data, mask, length));
		}
		
		public new void Add(uint blockAddress, byte dataLow, byte dataHigh, byte maskLow, byte maskHigh)
		{
			this.Add(new NettodataListAddress(blockAddress, dataLow, dataHigh, maskLow, maskHigh));
		}

        /// <summary>
        /// SingleOrDefault throws if two entries share a block address, so block addresses must be
        /// unique.
        /// </summary>
        public bool Contains(uint blockAddress) { return this.SingleOrDefault(item => item.BlockAddress == blockAddress) != null; }

        public NettodataListAddress this[uint blockAddress] { get { return this.SingleOrDefault(item => item.BlockAddress == blockAddress); } }

        public NettodataListAddress GetNettodataListAddress(uint block, uint address, out bool lowByte)
        {
            // In word mode an even address is the high byte of its entry and the next odd address
            // the low byte; in byte mode every address uses the low byte.
            lowByte = !IsWord || (address % 2 != 0);
            return this.SingleOrDefault(item => item.BlockAddress == Nettodata.BlockAddress(block, address, IsWord));
        }
        
        public byte[] GetBytes(uint[] block, uint address, ushort length, byte[] mask)
        {
            return GetBytes(block.Length > 0 ? block[0] : 0, address, length, mask);
        }

        public byte[] GetBytes(uint block, uint address, ushort length, byte[] mask)
        {
            bool hasValues = true;
            byte[] data = new byte[length];
            // A two-byte mask applies mask[0] at even positions and mask[1] at odd ones; a zero
            // second byte also swaps each output pair, so i=0 writes data[1].
            bool isSwapped = mask.Length == 2 && mask[1] == 0;
            for (int i = 0; i < length; address++, i++)
            {
                NettodataListAddress item = GetNettodataListAddress(block, address, out bool isLowByte);
                byte m = mask.Length == 2 && i % 2 != 0 ? mask[1] : mask[0];
                if (item != null && ((isLowByte ? item.MaskLow : item.MaskHigh) == 0xFF || m == (m & (isLowByte ? item.MaskLow : item.MaskHigh))))
                {
                    data[i + (isSwapped ? i % 2 == 0 ? 1 : -1 : 0)] = Mask.UnmaskByte(isLowByte ? item.DataLow : item.DataHigh, m);
                    if (isLowByte)
                        item.ResolvedLow |= m;
                    else
                        item.ResolvedHigh |= m;
                }
                else
                {
                    // A missing first byte yields an empty array, while a gap at any later byte
                    // throws.
                    if (i == 0)
                    {
                        hasValues = false;
                        break;
                    }
                    else
                        throw new Exception($"Address does not exist in trace file ({BlockAddress.ToString(block, address)}). Make sure chassis and module match those of the trace file.");
                }
            }
            return hasValues ? data : new byte[] { };
        }

        public int CountUnresolved { get { return this.Count(item => item.Resolved != item.Mask); } }
        
		public object Clone()
		{
			NettodataList clone = new NettodataList(IsWord);
			foreach (NettodataListAddress address in this)
			{
				clone.Add((NettodataListAddress)address.Clone());
			}
			return clone;
		}
	}
}
