/*
 * Formats one- or two-byte bit masks and converts data bytes between their stored bit positions
 * and values aligned to bit 0. For each mask byte, its lowest set bit decides how far data is
 * shifted. The masks 0x00 and 0xFF are special cases that give zero and leave the data unchanged.
 */
using System;
using System.Text;

using ElveBex.Classes.FileWriters;

namespace ElveBex.Classes.StringWriters.Helpers
{
    public struct Mask
    {
        #region ToString
        public static string ToString(byte[] value)
        {
            return ToString(true, value, false, NumeralSystems.Hexadecimal);
        }

        public static string ToString(byte[] value, bool combinations)
        {
            return ToString(true, value, combinations, NumeralSystems.Hexadecimal);
        }

        public static string ToString(byte[] value, bool combinations, NumeralSystems numeralSystem)
        {
            return ToString(true, value, combinations, numeralSystem);
        }

        public static string ToString(bool show, byte[] value)
        {
            return ToString(show, value, false, NumeralSystems.Hexadecimal);
        }

        public static string ToString(bool show, byte[] value, bool combinations)
        {
            return ToString(show, value, combinations, NumeralSystems.Hexadecimal);
        }

        public static string ToString(bool show, byte[] value, bool combinations, NumeralSystems numeralSystem)
        {
            if (!show || value == null)
            {
                return string.Empty;
            }


            StringBuilder sb = new StringBuilder();
            // Exactly two bytes are shown as a pair, and any other length shows only the first
            // byte.
            if (value.Length == 2)
            {
                sb.AppendFormat("{0},{1}", NumeralConversion.ToString(value[0], numeralSystem), NumeralConversion.ToString(value[1], numeralSystem));
                // With combinations, a value range from zero up to the shifted mask is appended;
                // for mask 0x30 in hex this reads "30  (00 .. 03)".
                if (combinations)
                {
                    switch (numeralSystem)
                    {
                        case NumeralSystems.Decimal:
                            sb.Append("  (0,0 .. ");
                            break;
                        case NumeralSystems.Binary:
                            sb.Append("  (00000000,00000000 .. ");
                            break;
                        default:
                            sb.Append("  (00,00 .. ");
                            break;
                    }
                    // When the second mask byte is 0, the two shifted values are written in
                    // swapped order in the range, so the zero comes first.
                    sb.AppendFormat(value[1] == 0 ? "{1},{0})" : "{0},{1})", NumeralConversion.ToString(ShiftMask(value[0]), numeralSystem), NumeralConversion.ToString(ShiftMask(value[1]), numeralSystem));
                }
            }
            else
            {
                sb.Append(NumeralConversion.ToString(value[0], numeralSystem));
                if (combinations)
                {
                    switch (numeralSystem)
                    {
                        case NumeralSystems.Decimal:
                            sb.Append("  (0 .. ");
                            break;
                        case NumeralSystems.Binary:
                            sb.Append("  (00000000 .. ");
                            break;
                        default:
                            sb.Append("  (00 .. ");
                            break;
                    }
                    sb.AppendFormat("{0})", NumeralConversion.ToString(ShiftMask(value[0]), numeralSystem));
                }
            }

            return sb.ToString();
        }
        #endregion

        #region Shift Masked Value
        /// <summary>
        /// Shifts the mask right until its lowest bit is set, so 0x30 becomes 0x18, then 0x0C, then
        /// 0x06, and ends as 0x03. The masks 0 and 0xFF are returned unchanged, which keeps the
        /// loop from running forever on 0.
        /// </summary>
        public static byte ShiftMask(byte mask)
        {
            if (mask != 0 && mask != 0xFF)
            {
                for (; mask % 2 == 0; mask >>= 1)
                {
                }
            }
            return mask;
        }
        #endregion

        #region Mask, Unmask
        /// <summary>
        /// Moves a value aligned to bit 0 up into the mask's position, shifting it left once for
        /// each trailing zero bit of the mask. With mask 0x30 and data 0x02, four shifts give 0x20.
        /// Bits pushed past bit 7 are cut off by the byte result.
        /// </summary>
        public static byte MaskByte(byte data, byte mask)
        {
            switch (mask)
            {
                case 0xFF:
                    break;
                case 0x00:
                    return 0;
                default:
                    while (mask % 2 == 0)
                    {
                        mask >>= 1;
                        data <<= 1;
                    }
                    break;
            }
            return data;
        }

        /// <summary>
        /// The inverse of MaskByte: shifts data right by the mask's trailing zero count, then keeps
        /// only the shifted mask's bits. With mask 0x30 and data 0x26 this gives 0x02 and then 0x02
        /// &amp; 0x03 = 0x02.
        /// </summary>
        public static byte UnmaskByte(byte data, byte mask)
        {
            switch (mask)
            {
                case 0xFF:
                    break;
                case 0x00:
                    return 0;
                default:
                    while (mask % 2 == 0)
                    {
                        mask >>= 1;
                        data >>= 1;
                    }
                    data &= mask;
                    break;
            }
            return data;
        }

        /// <summary>
        /// With a two-byte mask, even positions use mask[0] and odd positions use mask[1], while
        /// any other mask length uses mask[0] for every byte. When mask[1] is 0, each byte is read
        /// from its pair partner at i+1 or i-1.
        /// </summary>
        public static byte[] MaskData(byte[] data, byte[] mask)
        {
            byte[] result = new byte[data.Length];
            bool odd = mask.Length == 2 && mask[1] == 0;
            for (int i = 0; i < data.Length; i++)
            {
                result[i] = MaskByte(data[i + (odd ? i % 2 == 0 ? 1 : -1 : 0)], mask[mask.Length == 2 && i % 2 != 0 ? 1 : 0]);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Clears the bits covered by the mask and keeps the rest, so data 0xFF with mask 0x30
        /// gives 0xCF.
        /// </summary>
        public static byte ClearMaskByte(byte data, byte mask)
        {
            return (byte)(data & ~mask);
        }
    }
}
