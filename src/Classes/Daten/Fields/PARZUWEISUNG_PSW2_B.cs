/*
 * Holds the PARZUWEISUNG_PSW2 field, one byte collection. It is read from offset 3 of a byte
 * record or from data[0]. ToBytes writes it back behind the Id word through
 * DatenByte.MergeWithParity.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Files.Intern;
using System;
using String = ElveBex.Classes.Daten.Fields.Helpers.String;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// PARZUWEISUNG_PSW2_B
    /// </summary>
    public class PARZUWEISUNG_PSW2_B : DatenField
    {
        public override string IdName { get { return "PARZUWEISUNG_PSW2"; } }

        public byte[] Values { get; }

        public PARZUWEISUNG_PSW2_B(UInt16 id, byte[] bytes) : base(id)
        {
            int a = 3;

            // The collection is the only value, so parsing takes whatever ByteCollection.ToValue
            // consumes from offset 3 onward.
            Values = ByteCollection.ToValue(bytes, ref a);
        }

        public PARZUWEISUNG_PSW2_B(UInt16 id, string[] data) : base(id)
        {
            int a = 0;

            Values = ByteCollection.ToValue(data[a]);
        }

        public PARZUWEISUNG_PSW2_B(UInt16 id, UInt16 parameter, byte[] values) : base(id)
        {
            // The values array reference is kept as passed, so the caller's later changes to it
            // are visible through Values.
            Values = values;
        }

        public override string ToString()
        {
            return (IdName + " : " + "(" + ByteCollection.ToString(Values) + ")");
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(Word.ToBytes(Id), ByteCollection.ToBytes(Values));
        }
    }
}
