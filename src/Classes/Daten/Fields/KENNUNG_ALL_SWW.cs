/*
 * Holds the KENNUNG_ALL field: an identifier string, one 16-bit word and a word collection. These
 * are built from a byte record or a string array. ToBytes emits the Id word followed by the three
 * values in read order and hands them to DatenByte.MergeWithParity. ToString shows the collection
 * in parentheses.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Files.Intern;
using System;
using String = ElveBex.Classes.Daten.Fields.Helpers.String;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// KENNUNG_ALL_SWW
    /// </summary>
    public class KENNUNG_ALL_SWW : DatenField
    {
        public override string IdName { get { return "KENNUNG_ALL"; } }

        public string Kennung { get; }

        public UInt16 Value { get; }

        public UInt16[] Values { get; }

        public KENNUNG_ALL_SWW(UInt16 id, byte[] bytes) : base(id)
        {
            // Bytes before offset 3 are not parsed here. The word collection is read last, from
            // wherever the preceding string and word reads leave a.
            int a = 3;

            Kennung = String.ToValue(bytes, ref a);
            Value = Word.ToValue(bytes, ref a);
            Values = WordCollection.ToValue(bytes, ref a);
        }

        public KENNUNG_ALL_SWW(UInt16 id, string[] data) : base(id)
        {
            int a = 0;

            Kennung = String.ToValue(data[a++]);
            Value = Word.ToValue(data[a++]);
            Values = WordCollection.ToValue(data[a]);
        }

        public override string ToString()
        {
            return (IdName + " : " + String.ToString(Kennung) + " " + Word.ToString(Value) + " " + "(" + WordCollection.ToString(Values) + ")");
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(Kennung), Word.ToBytes(Value), WordCollection.ToBytes(Values));
        }
    }
}
