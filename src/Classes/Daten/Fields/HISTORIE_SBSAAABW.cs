/*
 * Models a record with a text word, a version byte, a date, three option arrays, a release byte
 * and a list of order numbers. It is filled from a byte record or a string row in one fixed order
 * and serialised after Id in that same order. ToString prints the values, with Auftrag in
 * parentheses. The overloads add one " // " segment with Auftrag resolved through aswList, and a
 * second one from Comment.ToString built on the type name, Wort, Vn, Date and zstList.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields
{
    public class HISTORIE_SBSAAABW : DatenField, IAsw, IZst
    {
        #region Properties

        public override string IdName => "HISTORIE";

        [Display("Identifikationsnummer des Eintrages in der history-Liste")]
        public string Wort { get; }

        [Display("SGBD-Versionsnummer")]
        public byte Vn { get; }

        [Display("Erstellungsdatum des Steuergerätes. Vollständige Angabe von Tag, Monat und Jahr; z.B. \"24.01.96\"")]
        public string Date { get; }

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
        public HISTORIE_SBSAAABW(ushort id, byte[] bytes) : base(id)
        {
            // The first value sits at offset 3, and the bytes ahead of it are not read. Because i
            // is passed by reference, each helper continues where the last stopped, and swapping
            // two reads would misalign every value after them.
            int i = 3;
            Wort = String.ToValue(bytes, ref i);
            // The namespace prefix is needed on Vn and Fb because inside this class those names
            // resolve to the properties of the same name.
            Vn = Daten.Fields.Helpers.Vn.ToValue(bytes, ref i);
            Date = String.ToValue(bytes, ref i);
            Gms = OptionArray.ToValue(bytes, ref i);
            Sas = OptionArray.ToValue(bytes, ref i);
            Vns = OptionArray.ToValue(bytes, ref i);
            Fb = Daten.Fields.Helpers.Fb.ToValue(bytes, ref i);
            Auftrag = WordCollection.ToValue(bytes, ref i);
        }

        public HISTORIE_SBSAAABW(ushort id, string[] data) : base(id)
        {
            // The row is consumed in order, with index 0 as Wort and index 7 as Auftrag. A row
            // with fewer than eight entries throws IndexOutOfRangeException.
            int i = 0;
            Wort = String.ToValue(data[i++]);
            Vn = Daten.Fields.Helpers.Vn.ToValue(data[i++]);
            Date = String.ToValue(data[i++]);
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
            return $"{IdName} : {String.ToString(Wort)} {Daten.Fields.Helpers.Vn.ToString(Vn)} {String.ToString(Date)} {OptionArray.ToString(Gms)} {OptionArray.ToString(Sas)} {OptionArray.ToString(Vns)} {Daten.Fields.Helpers.Fb.ToString(Fb)} ({WordCollection.ToString(Auftrag)})";
        }

        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList)
        {
            // The plain form is followed by " // " and Auftrag looked up in aswList.
            return ToString() + " // " + WordCollection.ToString(Auftrag, aswList);
        }
        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList, ZstList zstList, AtList atList)
        {
            // The three-list overload is extended here, giving three " // "-separated parts. The
            // last part comes from Comment.ToString, using the type name, Wort, Vn, Date and
            // zstList.
            return ToString(fswList, pswList, aswList) + " // " + Comment.ToString(GetType().Name, Wort, Vn, Date, zstList);
        }

        public override byte[] ToBytes()
        {
            // Id leads, then the eight values in the exact order the byte constructor expects.
            return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(Wort), Daten.Fields.Helpers.Vn.ToBytes(Vn), String.ToBytes(Date), OptionArray.ToBytes(Gms), OptionArray.ToBytes(Sas), OptionArray.ToBytes(Vns), Daten.Fields.Helpers.Fb.ToBytes(Fb), WordCollection.ToBytes(Auftrag));
        }
        #endregion


    }
}
