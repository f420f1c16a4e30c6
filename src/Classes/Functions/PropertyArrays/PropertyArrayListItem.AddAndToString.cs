/*
 * Forwards array-form entries to the single-value Add overload and formats a name, length and
 * count summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ElveBex.Classes.Functions.PropertyArrays {
    public abstract partial class PropertyArrayListItem {
        /// <summary>
        /// Any mask not exactly one byte long makes the call do nothing; an empty block sends 0.
        /// </summary>
        public void Add(UInt32[] block, uint address, Byte[] mask, int index) { if (mask.Length != 1) return; this.Add(block.Length > 0 ? block[0] : 0, address, mask[0], index); }

        public override string ToString() { return String.Format("{0}[{1}]: {2} addresses", Name, Length, Count); }
    }
}
