/*
 * Models a record made of a text word, a version byte, a date, three option arrays, a release byte
 * and a list of order numbers. Both constructors fill these in one fixed order, and ToBytes writes
 * them back in that order after Id. ToString renders the values on one line. Its overloads add
 * further parts after " // " separators: first the order numbers resolved through a keyword list,
 * then a comment built from the type name, Wort, Vn, Date and a ZstList.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields
{
    public class ERGAENZUNG_SBSAAABW : DatenField, IAsw, IZst
    {
        #region Properties

        public override string IdName => "ERGAENZUNG";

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

        [Display("Auftrag(e) für Werksfreigabe (Nummer aus ERAMDABwPb, das auftrW Bit muss gesetzt sein)")]
        public ushort[] AuftragWerksFreiGb { get; }
        #endregion

        #region Konstruktor

        /// <summary>
        /// Erstellt ein neues
        /// </summary>
        /// <param name="bytes">Sgbd Byte[]</param>
        public ERGAENZUNG_SBSAAABW(ushort id, byte[] bytes) : base(id)
        {
            // Values begin at offset 3, and earlier bytes are skipped. Each helper call moves the
            // shared i on by reference, so these eight reads must stay in this order to match the
            // layout ToBytes produces.
            int i = 3;
            Wort = String.ToValue(bytes, ref i);
            // The helper types Vn and Fb are written with their namespace. Inside this class the
            // simple names Vn and Fb bind to the byte properties, which have no ToValue member.
            Vn = Daten.Fields.Helpers.Vn.ToValue(bytes, ref i);
            Date = String.ToValue(bytes, ref i);
            Gms = OptionArray.ToValue(bytes, ref i);
            Sas = OptionArray.ToValue(bytes, ref i);
            Vns = OptionArray.ToValue(bytes, ref i);
            Fb = Daten.Fields.Helpers.Fb.ToValue(bytes, ref i);
            AuftragWerksFreiGb = WordCollection.ToValue(bytes, ref i);
        }

        public ERGAENZUNG_SBSAAABW(ushort id, string[] data) : base(id)
        {
            // The string row is read by position, entries 0 to 7, in the same order as the byte
            // layout. A row with fewer than eight entries throws IndexOutOfRangeException.
            int i = 0;
            Wort = String.ToValue(data[i++]);
            Vn = Daten.Fields.Helpers.Vn.ToValue(data[i++]);
            Date = String.ToValue(data[i++]);
            Gms = OptionArray.ToValue(data[i++]);
            Sas = OptionArray.ToValue(data[i++]);
            Vns = OptionArray.ToValue(data[i++]);
            Fb = Daten.Fields.Helpers.Fb.ToValue(data[i++]);
            AuftragWerksFreiGb = WordCollection.ToValue(data[i]);
        }
        #endregion
        #region Methoden

        public override string ToString()
        {
            return $"{IdName} : {String.ToString(Wort)} {Daten.Fields.Helpers.Vn.ToString(Vn)} {String.ToString(Date)} {OptionArray.ToString(Gms)} {OptionArray.ToString(Sas)} {OptionArray.ToString(Vns)} {Daten.Fields.Helpers.Fb.ToString(Fb)} ({WordCollection.ToString(AuftragWerksFreiGb)})";
        }

        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList)
        {
            // The result is the plain form, then " // ", then AuftragWerksFreiGb rendered against
            // aswList.
            return ToString() + " // " + WordCollection.ToString(AuftragWerksFreiGb, aswList);
        }
        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList, ZstList zstList, AtList atList)
        {
            // This overload builds on the three-list overload, so the result has three parts
            // joined by " // ". They are the plain values, the order numbers via aswList, and the
            // text that Comment.ToString produces from the type name, Wort, Vn, Date and zstList.
            return ToString(fswList, pswList, aswList) + " // " + Comment.ToString(GetType().Name, Wort, Vn, Date, zstList);
        }

        public override byte[] ToBytes()
        {
            // Id comes first, followed by the eight values in constructor order. Reordering either
            // side alone makes the byte constructor misread the record.
            return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(Wort), Daten.Fields.Helpers.Vn.ToBytes(Vn), String.ToBytes(Date), OptionArray.ToBytes(Gms), OptionArray.ToBytes(Sas), OptionArray.ToBytes(Vns), Daten.Fields.Helpers.Fb.ToBytes(Fb), WordCollection.ToBytes(AuftragWerksFreiGb));
        }
        #endregion
    }
}
