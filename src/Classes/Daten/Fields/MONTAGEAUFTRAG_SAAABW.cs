/*
 * Holds an entry of one string, three option arrays, an Fb value and a list of 16-bit words. Both
 * constructors and ToBytes walk these six parts in one fixed order, which the text form mirrors
 * with the words in parentheses. Two extra ToString overloads add // comments: first the words
 * resolved through the ASW list, then SaLa looked up in the ZST list.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields
{
    //Montageauftrag
    //--------------------------------------
    //SaLa : Gms Sas Vns FB (WORD)
    //--------------------------------------
    public class MONTAGEAUFTRAG_SAAABW : DatenField, IAsw, IZst
    {
        public override string IdName => "MONTAGEAUFTRAG";
        public string SaLa { get; }
        public byte[] Gms { get; }
        public byte[] Sas { get; }
        public byte[] Vns { get; }
        public byte Fb { get; }
        public ushort[] Auftrag { get; }

        public MONTAGEAUFTRAG_SAAABW(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;
            SaLa = String.ToValue(bytes, ref index);
            Gms = OptionArray.ToValue(bytes, ref index);
            Sas = OptionArray.ToValue(bytes, ref index);
            Vns = OptionArray.ToValue(bytes, ref index);
            // Helpers.Fb is written in full because the bare name Fb means this class's byte
            // property.
            Fb = Helpers.Fb.ToValue(bytes, ref index);
            Auftrag = WordCollection.ToValue(bytes, ref index);
        }

        public MONTAGEAUFTRAG_SAAABW(ushort id, string[] data) : base(id)
        {
            var index = 0;
            SaLa = String.ToValue(data[index++]);
            Gms = OptionArray.ToValue(data[index++]);
            Sas = OptionArray.ToValue(data[index++]);
            Vns = OptionArray.ToValue(data[index++]);
            Fb = Helpers.Fb.ToValue(data[index++]);
            Auftrag = WordCollection.ToValue(data[index]);
        }

        public override string ToString()
        {
            return $"{IdName} : {String.ToString(SaLa)} {OptionArray.ToString(Gms)} {OptionArray.ToString(Sas)} {OptionArray.ToString(Vns)} {Helpers.Fb.ToString(Fb)} ({WordCollection.ToString(Auftrag)})";
        }

        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList)
        {
            // BuildField strips everything after //, so these appended comments never affect
            // parsing.
            return $"{ToString()} // {WordCollection.ToString(Auftrag, aswList)}";
        }

        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList, ZstList zstList, AtList atList)
        {
            // Builds on the three-list overload, so the output carries two // comments. The AT
            // list is not used here.
            return $"{ToString(fswList, pswList, aswList)} // {Comment.ToString(GetType().Name, SaLa, zstList)}";
        }

        public override byte[] ToBytes()
        {
            // The write order must match the byte constructor's read order, or a written record no
            // longer parses back.
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                String.ToBytes(SaLa),
                OptionArray.ToBytes(Gms),
                OptionArray.ToBytes(Sas),
                OptionArray.ToBytes(Vns),
                Helpers.Fb.ToBytes(Fb),
                WordCollection.ToBytes(Auftrag)
            );
        }
    }
}
