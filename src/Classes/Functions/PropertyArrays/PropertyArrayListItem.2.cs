using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ElveBex.Classes.Functions.PropertyArrays {
    public abstract class PropertyArrayListItem : List<PropertyArrayListItemAddress> {
        public abstract int Length { get; }

        public string Name {   
            get { return this.GetType().Name; }
        }

        /// <summary>
        /// Masks not exactly one byte long are silently ignored; only the first block is used, and
        /// an empty block array becomes block 0.
        /// </summary>
        public void Add(UInt32[] block, uint address, Byte[] mask, int index) { if (mask.Length != 1) return; this.Add(block.Length > 0 ? block[0] : 0, address, mask[0], index); }
        public void Add(UInt32 block, uint address, Byte mask, int index) { Add(new PropertyArrayListItemAddress(block, address, mask, index)); }
        public bool Contains(UInt32 block, uint address, Byte[] mask) { return mask.Length == 1 ? this.Contains(block, address, mask[0]) : false; }
        /// <summary>
        /// Index is not compared when matching.
        /// </summary>
        public bool Contains(UInt32 block, uint address, Byte mask) { return this.Any(a => (a.Block == block && a.Address == address && a.Mask == mask)); }

        public virtual string GetValue(byte[] data) {
            StringBuilder sb = new StringBuilder();

            // Zero bytes are skipped and anything but ASCII letters and digits becomes "?": bytes
            // 41 00 2D give "A?".
            foreach (Byte b in data)
                if (b != 0x00)
                    if ((b >= (Byte)'0' && b <= (Byte)'9') || (b >= (Byte)'A' && b <= (Byte)'Z') || (b >= (Byte)'a' && b <= (Byte)'z'))
                        sb.Append((Char)b);
                    else
                        sb.Append("?");

            return sb.ToString();
        }

        public override string ToString() { return String.Format("{0}[{1}]: {2} addresses", Name, Length, Count); }
    }
}
