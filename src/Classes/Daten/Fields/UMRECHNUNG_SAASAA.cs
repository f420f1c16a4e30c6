/*
 * Stores two groups of the same shape, an old one and a new one. Each group holds a Gm string
 * followed by Sa and Vn option arrays. Both constructors read the old group before the new one,
 * and ToString and ToBytes emit them in that same order, with ToBytes placing Id first.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// DIS target element UMRECHNUNG_SAASAA (ZENDAVO3x file format)
    /// </summary>
    public class UMRECHNUNG_SAASAA : DatenField
    {
        #region Properties

        public override string IdName => "UMRECHNUNG";

        [Display("HW-Variante - Gruppenkennziffer der Hardware vor der Umrechnung")]
        public string GmOld { get; }

        [Display("HW-Variante - Gruppenkennziffer der Hardware vor der Umrechnung")]
        public byte[] SaOld { get; }

        [Display("HW-Variante - Gruppenkennziffer der Hardware vor der Umrechnung")]
        public byte[] VnOld { get; }

        [Display("HW-Variante - Gruppenkennziffer der Hardware nach der Umrechnung")]
        public string GmNew { get; }

        [Display("HW-Variante - Gruppenkennziffer der Hardware nach der Umrechnung")]
        public byte[] SaNew { get; }

        [Display("HW-Variante - Gruppenkennziffer der Hardware nach der Umrechnung")]
        public byte[] VnNew { get; }
        #endregion

        #region Konstruktor

        /// <summary>
        /// Erstellt ein neues
        /// </summary>
        /// <param name="bytes">Sgbd Byte[]</param>
        public UMRECHNUNG_SAASAA(ushort id, byte[] bytes) : base(id)
        {
            // Reading starts at offset 3. All six reads share i by reference, so the new group is
            // parsed from where the old group ended.
            int i = 3;
            GmOld = String.ToValue(bytes, ref i);
            SaOld = OptionArray.ToValue(bytes, ref i);
            VnOld = OptionArray.ToValue(bytes, ref i);
            GmNew = String.ToValue(bytes, ref i);
            SaNew = OptionArray.ToValue(bytes, ref i);
            VnNew = OptionArray.ToValue(bytes, ref i);
        }

        public UMRECHNUNG_SAASAA(ushort id, string[] data) : base(id)
        {
            // Entries 0 to 2 form the old group and entries 3 to 5 the new one. Fewer than six
            // entries throw IndexOutOfRangeException.
            int i = 0;
            GmOld = String.ToValue(data[i++]);
            SaOld = OptionArray.ToValue(data[i++]);
            VnOld = OptionArray.ToValue(data[i++]);
            GmNew = String.ToValue(data[i++]);
            SaNew = OptionArray.ToValue(data[i++]);
            VnNew = OptionArray.ToValue(data[i]);
        }
        #endregion
        #region Methoden

        public override string ToString()
        {
            // The six values are printed space-separated, old before new. Nothing in the text
            // itself marks where one group ends.
            return $"{IdName} : {String.ToString(GmOld)} {OptionArray.ToString(SaOld)} {OptionArray.ToString(VnOld)} {String.ToString(GmNew)} {OptionArray.ToString(SaNew)} {OptionArray.ToString(VnNew)}";
        }

        public override byte[] ToBytes()
        {
            // Id, then the old group, then the new group, matching the byte constructor's read
            // order.
            return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(GmOld), OptionArray.ToBytes(SaOld), OptionArray.ToBytes(VnOld), String.ToBytes(GmNew), OptionArray.ToBytes(SaNew), OptionArray.ToBytes(VnNew));
        }
        #endregion
    }
}
