/*
 * Holds the SGID_CODIERINDEX field, a single byte followed by a byte collection. It is parsed from
 * a byte record or from a two-entry string array. ToBytes writes the Id word, then the byte, then
 * the collection in read order, and merges them through DatenByte.MergeWithParity.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Files.Intern;
using System;
using Byte = ElveBex.Classes.Daten.Fields.Helpers.Byte;
using String = ElveBex.Classes.Daten.Fields.Helpers.String;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// SGID_CODIERINDEX_BB
    /// </summary>
    public class SGID_CODIERINDEX_BB : DatenField
    {
        public override string IdName { get { return "SGID_CODIERINDEX"; } }

        public byte Value { get; }

        public byte[] Values { get; }

        public SGID_CODIERINDEX_BB(UInt16 id, byte[] bytes) : base(id)
        {
            int a = 3;

            // Value is read first from offset 3. The collection then starts wherever Byte.ToValue
            // leaves a, so the two reads cannot be swapped.
            Value = Byte.ToValue(bytes, ref a);
            Values = ByteCollection.ToValue(bytes, ref a);
        }

        public SGID_CODIERINDEX_BB(UInt16 id, string[] data) : base(id)
        {
            int a = 0;

            Value = Byte.ToValue(data[a++]);
            Values = ByteCollection.ToValue(data[a]);
        }

        public override string ToString()
        {
            return (IdName + " : " + Byte.ToString(Value) + " " + "(" + ByteCollection.ToString(Values) + ")");
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(Word.ToBytes(Id), Byte.ToBytes(Value), ByteCollection.ToBytes(Values));
        }
    }
}
