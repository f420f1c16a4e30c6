/*
 * Models a record made of three option arrays, a release byte and a list of order numbers. It is
 * read from a byte record or a string row and written back in that same order after Id. ToString
 * shows the plain values with the order numbers in parentheses. The keyword overload appends those
 * numbers again after " // ", this time rendered through aswList.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields
{
    public class GRUNDVERCODUNG_AAABW : DatenField, IAsw
    {
        #region Properties
        public override string IdName => "GRUNDVERCODUNG";

        [Display("GM, wo das SG eingebaut werden kann")]
        public byte[] Gms { get; }

        [Display("Art der Software")]
        public byte[] Sas { get; }

        [Display("Version in der es eingebaut ist. Beachte, daß der logische Zusammenhang (ODER Verknüpfung) von SA und VN ein strenger ist. Beispiel: KM 14 Version '-' und KM 15 Version '0' hat auf Grund der ODER Verknüpfung der Version mit der SA andere Software als KM 15 Version '-' und KM 15 Version '0'. Müssen also SG gefunden werden, die ausdrücklich nur für KM 15 Version '-' geeignet sind, dann muss man als SA 'K' und als Version '-' eingeben. Ausgeben tut er dann eine Liste mit den SGs für KM14 Vers. '-', KM 15 Vers. '-', KM 15 Vers '0'.")]
        public byte[] Vns { get; }

        [Display("Freigabestatus des Steuergerätes; er wird gtl[\"STATUS_BIT_NUMMER\"] direkt aus der Spalte \"NOVA_FREIGABE\" entnommen (also 0=Standard, 1=Zusatzsteuergerät, 2=Standardplus, 100-255=projektspezifische Freigabe).")]
        public byte Fb { get; }

        [Display("Auftrag(e) für Grundverkodung (Nummer aus ERAMDABwPb, das grdV Bit muss gesetzt sein)")]
        public ushort[] Auftrag { get; }
        #endregion

        #region Konstruktor

        /// <summary>
        /// Erstellt ein neues
        /// </summary>
        /// <param name="bytes">Sgbd Byte[]</param>
        public GRUNDVERCODUNG_AAABW(ushort id, byte[] bytes) : base(id)
        {
            // Reading begins at offset 3. The helpers share i by reference, so each read starts
            // where the previous one ended, and the sequence has to match ToBytes.
            int i = 3;
            Gms = OptionArray.ToValue(bytes, ref i);
            Sas = OptionArray.ToValue(bytes, ref i);
            Vns = OptionArray.ToValue(bytes, ref i);
            // Fb is qualified with its namespace because the simple name here refers to the Fb
            // property.
            Fb = Daten.Fields.Helpers.Fb.ToValue(bytes, ref i);
            Auftrag = WordCollection.ToValue(bytes, ref i);
        }

        public GRUNDVERCODUNG_AAABW(ushort id, string[] data) : base(id)
        {
            // Five entries are expected, in byte-layout order. A shorter data array throws
            // IndexOutOfRangeException.
            int i = 0;
            Gms = OptionArray.ToValue(data[i++]);
            Sas = OptionArray.ToValue(data[i++]);
            Vns = OptionArray.ToValue(data[i++]);
            Fb = Daten.Fields.Helpers.Fb.ToValue(data[i++]);
            Auftrag = WordCollection.ToValue(data[i]);
        }
        #endregion
        #region Methoden

        public override string ToString()
        {
            return $"{IdName} : {OptionArray.ToString(Gms)} {OptionArray.ToString(Sas)} {OptionArray.ToString(Vns)} {Daten.Fields.Helpers.Fb.ToString(Fb)} ({WordCollection.ToString(Auftrag)})";
        }

        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList)
        {
            // The output is the plain form, then " // ", then Auftrag resolved against aswList.
            // The other two lists do not enter the result.
            return ToString() + " // " + WordCollection.ToString(Auftrag, aswList);
        }

        public override byte[] ToBytes()
        {
            // Id is written first, then the five values in the order both constructors read them.
            return DatenByte.MergeWithParity(Word.ToBytes(Id), OptionArray.ToBytes(Gms), OptionArray.ToBytes(Sas), OptionArray.ToBytes(Vns), Daten.Fields.Helpers.Fb.ToBytes(Fb), WordCollection.ToBytes(Auftrag));
        }
        #endregion
    }
}
