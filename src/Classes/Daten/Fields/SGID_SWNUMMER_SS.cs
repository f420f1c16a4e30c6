/*
 * Holds the SGID_SWNUMMER field, a string Value plus a string collection. It is read from a byte
 * record or from data[0] and data[1]. ToBytes emits the Id word, then Value, then the collection,
 * the same order in which the byte constructor reads them.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Files.Intern;
using System;
using String = ElveBex.Classes.Daten.Fields.Helpers.String;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// SGID_SWNUMMER_SS
    /// </summary>
    public class SGID_SWNUMMER_SS : DatenField
    {
        public override string IdName { get { return "SGID_SWNUMMER"; } }

        public string Value { get; }

        public string[] Values { get; }

        public SGID_SWNUMMER_SS(UInt16 id, byte[] bytes) : base(id)
        {
            // The first three bytes are skipped. The shared index a carries the position from the
            // string read on to the collection read.
            int a = 3;

            Value = String.ToValue(bytes, ref a);
            Values = StringCollection.ToValue(bytes, ref a);
        }

        public SGID_SWNUMMER_SS(UInt16 id, string[] data) : base(id)
        {
            int a = 0;

            Value = String.ToValue(data[a++]);
            Values = StringCollection.ToValue(data[a]);
        }

        public override string ToString()
        {
            return (IdName + " : " + String.ToString(Value) + " " + "(" + StringCollection.ToString(Values) + ")");
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(Value), StringCollection.ToBytes(Values));
        }
    }
}
