/*
 * Holds the UNBELEGT2 field, one byte collection. It is taken from a byte record starting at
 * offset 3 or from data[0]. ToString shows it in parentheses, and ToBytes writes it after the Id
 * word through DatenByte.MergeWithParity.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Files.Intern;
using System;
using String = ElveBex.Classes.Daten.Fields.Helpers.String;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// UNBELEGT2_B
    /// </summary>
    public class UNBELEGT2_B : DatenField
    {
        public override string IdName { get { return "UNBELEGT2"; } }

        public byte[] Values { get; }

        public UNBELEGT2_B(UInt16 id, byte[] bytes) : base(id)
        {
            // Offset 3 is where the collection begins. Bytes before it are not parsed here.
            int a = 3;

            Values = ByteCollection.ToValue(bytes, ref a);
        }

        public UNBELEGT2_B(UInt16 id, string[] data) : base(id)
        {
            int a = 0;

            Values = ByteCollection.ToValue(data[a]);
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
