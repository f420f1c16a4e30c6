/*
 * Holds one nettodata entry: an address, a 16-bit value and mask kept as separate low and high
 * bytes, a length marker and a resolved word. The Data, Mask and Resolved properties combine the
 * byte pairs with Nettodata.Word. Data and Mask also split the word into bytes on assignment, so
 * writing either form keeps the other in step.
 */
using System;

using ElveBex.Classes.FswPswNettodatas.Helpers;

namespace ElveBex.Classes.FswPswNettodatas
{
    public class NettodataListAddress : ICloneable
    {
        public uint BlockAddress { get; }

        public ushort Data
        {
            get => Nettodata.Word(DataHigh, DataLow);
            set
            {
                DataLow = Nettodata.LowByte(value);
                DataHigh = Nettodata.HighByte(value);
            }
        }

        public byte DataLow { get; set; }

        public byte DataHigh { get; set; }

        public ushort Mask
        {
            get => Nettodata.Word(MaskHigh, MaskLow);
            set
            {
                MaskLow = Nettodata.LowByte(value);
                MaskHigh = Nettodata.HighByte(value);
            }
        }

        public byte MaskLow { get; set; }

        public byte MaskHigh { get; set; }

        // Length will be the positive length of a B Block container or the negative length of a M Memory 
        public int Length { get; }

        /// <summary>
        /// Read-only as a word; it changes only through ResolvedLow and ResolvedHigh, which the
        /// first two constructors leave at zero.
        /// </summary>
        public ushort Resolved => Nettodata.Word(ResolvedHigh, ResolvedLow);

        public byte ResolvedLow { get; set; }

        public byte ResolvedHigh { get; set; }

        public NettodataListAddress(uint blockAddress, ushort data, ushort mask, int length)
        {
            BlockAddress = blockAddress;
            DataLow = Nettodata.LowByte(data);
            DataHigh = Nettodata.HighByte(data);
            MaskLow = Nettodata.LowByte(mask);
            MaskHigh = Nettodata.HighByte(mask);
            Length = length;
        }

        /// <summary>
        /// This constructor leaves Length at 0, so ToString adds no B or M suffix.
        /// </summary>
        public NettodataListAddress(uint blockAddress, byte dataLow, byte dataHigh, byte maskLow, byte maskHigh)
        {
            BlockAddress = blockAddress;
            DataLow = dataLow;
            DataHigh = dataHigh;
            MaskLow = maskLow;
            MaskHigh = maskHigh;
        }

        public NettodataListAddress(uint blockAddress, byte dataLow, byte dataHigh, byte maskLow, byte maskHigh, int length, byte resolvedLow, byte resolvedHigh)
        {
            BlockAddress = blockAddress;
            DataLow = dataLow;
            DataHigh = dataHigh;
            MaskLow = maskLow;
            MaskHigh = maskHigh;
            Length = length;
            ResolvedLow = resolvedLow;
            ResolvedHigh = resolvedHigh;
        }

        public override string ToString()
        {
            // For example, address 0x1000, data 0x1200, mask 0xFF00 and length -2 print as
            // "00001000 : 1200 (FF00) M".
            return $@"{BlockAddress:X8} : {Data:X4} ({Mask:X4}){(Length > 0 ? " B" : Length < 0 ? " M" : string.Empty)}";
        }

        public object Clone()
        {
           // Copies every stored value; all of them are value types, so the clone shares nothing
           // with the original.
           return new NettodataListAddress(BlockAddress, DataLow, DataHigh, MaskLow, MaskHigh, Length, ResolvedLow, ResolvedHigh);
        }
    }
}
