/*
 * Holds a single length-prefixed string, Bereich3, and converts it between the binary record, the
 * disassembled text line and bytes again, using the same layout each way.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    //SCHLUESSELWORTE
    //--------------------------------------
    //Bereich3: [Länge]String
    //--------------------------------------
    public class SCHLUESSELWORTE_S : DatenField
    {
        public override string IdName => "SCHLUESSELWORTE";
        public string Bereich3 { get; }

        public SCHLUESSELWORTE_S(ushort id, byte[] bytes) : base(id)
        {
            // Skips the leading byte and the two-byte identifier before the string.
            var index = 3;
            Bereich3 = String.ToValue(bytes, ref index);
        }

        public SCHLUESSELWORTE_S(ushort id, string[] data) : base(id)
        {
            var index = 0;
            // Only the first token is used, and any further ones are ignored.
            Bereich3 = String.ToValue(data[index]);
        }

        public override string ToString()
        {
            return $"{IdName} : {String.ToString(Bereich3)}";
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                String.ToBytes(Bereich3)
            );
        }
    }
}
