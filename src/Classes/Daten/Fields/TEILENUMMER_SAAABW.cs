/*
 * Models a record with a part-number string, three option arrays, a release byte and a list of
 * order numbers. It is read from bytes or a string row in one fixed order and serialised after Id
 * in that same order. ToString prints the values with the order numbers in parentheses. The
 * overloads append, after " // " separators, those numbers resolved through aswList and then a
 * comment derived from the type name, Number and zstList.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields
{
    public class TEILENUMMER_SAAABW : DatenField, IAsw, IZst
    {
        #region Properties

        public override string IdName => "TEILENUMMER";

        [Display("Zeichenkette mit der Teilenummer")]
        public string Number { get; }

        [Display("Benennt GMs, in denen das Verkaufsteil eingebaut wird. SGBD-Wert für 'null' ist dabei GM 38.")]
        public byte[] Gms { get; }

        [Display("Benennt SAs, in denen das Verkaufsteil eingebaut wird.")]
        public byte[] Sas { get; }

        [Display("Benennt Versionsnummern, in denen das Verkaufsteil eingebaut wird. Der Wert 'null' wird hier als 1 interpretiert.")]
        public byte[] Vns { get; }

        [Display("GEAR spalte 'NOVA_FREIGABE'")]
        public byte Fb { get; }

        [Display("Auftrag(e) für Werksfreigabe (Nummer aus ERAMDABwPb, das auftrW Bit muss gesetzt sein)")]
        public ushort[] AuftragWerksFreiGb { get; }
        #endregion

        #region Konstruktor

        /// <summary>
        /// Erstellt ein neues
        /// </summary>
        /// <param name="bytes">Sgbd Byte[]</param>
        public TEILENUMMER_SAAABW(ushort id, byte[] bytes) : base(id)
        {
            // Offset 3 is where the first value starts. The six reads share i by reference, so
            // their order has to stay aligned with ToBytes.
            int i = 3;
            Number = String.ToValue(bytes, ref i);
            Gms = OptionArray.ToValue(bytes, ref i);
            Sas = OptionArray.ToValue(bytes, ref i);
            Vns = OptionArray.ToValue(bytes, ref i);
            // Fb is written with its namespace because the simple name Fb here resolves to the
            // property.
            Fb = Daten.Fields.Helpers.Fb.ToValue(bytes, ref i);
            AuftragWerksFreiGb = WordCollection.ToValue(bytes, ref i);
        }

        public TEILENUMMER_SAAABW(ushort id, string[] data) : base(id)
        {
            // Six entries are read by position, in byte-layout order. Fewer entries throw
            // IndexOutOfRangeException.
            int i = 0;
            Number = String.ToValue(data[i++]);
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
            return $"{IdName} : {String.ToString(Number)} {OptionArray.ToString(Gms)} {OptionArray.ToString(Sas)} {OptionArray.ToString(Vns)} {Daten.Fields.Helpers.Fb.ToString(Fb)} ({WordCollection.ToString(AuftragWerksFreiGb)})";
        }

        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList)
        {
            // Result: the plain form, " // ", then AuftragWerksFreiGb rendered against aswList.
            return ToString() + " // " + WordCollection.ToString(AuftragWerksFreiGb, aswList);
        }
        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList, ZstList zstList, AtList atList)
        {
            // This overload reuses the three-list overload and adds a third " // " part from
            // Comment.ToString. Unlike the other comment-bearing records, only Number is passed
            // here, without a version or date.
            return ToString(fswList, pswList, aswList) + " // " + Comment.ToString(GetType().Name, Number, zstList);
        }

        public override byte[] ToBytes()
        {
            // Id comes first, followed by the six values in the order the constructors read them.
            return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(Number), OptionArray.ToBytes(Gms), OptionArray.ToBytes(Sas), OptionArray.ToBytes(Vns), Daten.Fields.Helpers.Fb.ToBytes(Fb), WordCollection.ToBytes(AuftragWerksFreiGb));
        }
        #endregion


    }
}
