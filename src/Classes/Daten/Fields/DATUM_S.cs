/*
 * Holds one date value as a single length-prefixed string and converts it between the binary
 * record, a disassembled text line and bytes again.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    //DATUM
    //--------------------------------------
    //Date : [Längen]String
    //--------------------------------------
    public class DATUM_S : DatenField
    {
        public override string IdName => "DATUM";
        public string Date { get; }

        public DATUM_S(ushort id, byte[] bytes) : base(id)
        {
            // Offset 3 skips the leading byte and the two-byte identifier that DatenFieldBuilder
            // reads at offset 1.
            var index = 3;
            Date = String.ToValue(bytes, ref index);
        }

        public DATUM_S(ushort id, string[] data) : base(id) {
            var index = 0;
            Date = String.ToValue(data[index]);
        }

        public override string ToString()
        {
            return $"{IdName} : {String.ToString(Date)}";
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                String.ToBytes(Date)
            );
        }
    }
}
