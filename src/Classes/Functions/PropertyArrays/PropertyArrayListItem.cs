/*
 * Property arrays are lists of single-byte addresses that together form one value; the class name
 * doubles as the keyword base, and PropertyArrayList creates items from that name through
 * reflection and finds the array owning an address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElveBex.Classes.StringWriters.Helpers;

namespace ElveBex.Classes.Functions.PropertyArrays {

    public abstract partial class PropertyArrayListItem : List<PropertyArrayListItemAddress> {

        /// <summary>
        /// item length in bytes
        /// </summary>
        public abstract int Length { get; }

        public string Name {
            get {
                // Matches the keyword base when the item was created through
                // PropertyArrayList.Add.
                return GetType().Name;
            }
        }

        public bool Contains(uint block, uint address, byte[] mask) {
            // Multi-byte masks are never stored, so they never match.
            if (mask.Length != 1) return false;
            return Contains(block, address,  mask[0]);
        }

        public bool Contains(uint block, uint address, byte mask) {
            return this.Any(a => a.Block == block && a.Address == address && a.Mask == mask);
        }

        public void Add(uint block, uint address, byte[] mask, int index) {
            if (mask.Length != 1) return;
            Add(block, address, mask[0], index);
        }

        public void Add(uint block, uint address, byte mask, int index) {
            Add(new PropertyArrayListItemAddress(block, address, mask, index));
        }

        public virtual string GetValue(byte[] data) {
            // Default rendering is hex pairs joined by dashes, e.g. {0x12,0xAB} gives "12-AB".
            return BitConverter.ToString(data);
        }

    }

    public class PropertyArrayList : List<PropertyArrayListItem> {

        public PropertyArrayListItem Add(string keywordBase) {
            // Only a class in this namespace named exactly like the base is found; null means no
            // such class, and the caller treats it as failure.
            var type = Type.GetType($"{typeof(PropertyArrayListItem).Namespace}.{keywordBase}");
            if (type == null) return null;
            var item = (PropertyArrayListItem)Activator.CreateInstance(type);
            Add(item);
            return item;
        }

        public PropertyArrayListItem Get(uint block, uint address, byte[] mask) {
            if (mask.Length != 1) return null;
            return this.FirstOrDefault(p => p.Contains(block, address, mask));
        }
    }

}
