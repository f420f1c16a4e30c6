/*
 * Represents a string followed by two option arrays. These are read in that order from a byte
 * record or a string row, and written back in that order after Id.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class MASKE_SAA : DatenField
    {
        #region Properties

        public override string IdName => "MASKE";

        [Display("Maske Gm")]
        public string Gm { get; }
        [Display("Maske Sa")]
        public byte[] Sa { get; }
        [Display("Maske Vn")]
        public byte[] Vn { get; }
        #endregion

        #region Konstruktor

        public MASKE_SAA(ushort id, byte[] bytes) : base(id)
        {
            // Values start at offset 3. Gm, Sa and Vn share i by reference, so each read continues
            // where the previous one stopped.
            int i = 3;
            Gm = String.ToValue(bytes, ref i);
            Sa = OptionArray.ToValue(bytes, ref i);
            Vn = OptionArray.ToValue(bytes, ref i);
        }

        public MASKE_SAA(ushort id, string[] data) : base(id)
        {
            int i = 0;
            // The three entries are read by position. A row with fewer than three entries throws
            // IndexOutOfRangeException.
            Gm = String.ToValue(data[i++]);
            Sa = OptionArray.ToValue(data[i++]);
            Vn = OptionArray.ToValue(data[i]);
        }
        #endregion

        #region Methoden

        public override string ToString()
        {
            return $"{IdName} : {String.ToString(Gm)} {OptionArray.ToString(Sa)} {OptionArray.ToString(Vn)}";
        }

        public override byte[] ToBytes()
        {
            // Id first, then Gm, Sa and Vn in constructor order.
            return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(Gm), OptionArray.ToBytes(Sa), OptionArray.ToBytes(Vn));
        }
        #endregion
    }
}
