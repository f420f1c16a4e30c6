/*
 * Holds the KENNUNG_K field as three string-based values: Identification, Value and a string
 * collection. The byte constructor reads them from offset 3 onward. The string-array constructor
 * takes them from data[0] to data[2]. ToBytes writes the Id word and then the same three values in
 * that order.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Files.Intern;
using System;
using String = ElveBex.Classes.Daten.Fields.Helpers.String;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// KENNUNG_K_SSS
    /// </summary>
    public class KENNUNG_K_SSS : DatenField
    {
        public override string IdName { get { return "KENNUNG_K"; } }

        public string Identification { get; }

        public string Value { get; }

        public string[] Values { get; }

        public KENNUNG_K_SSS(UInt16 id, byte[] bytes) : base(id)
        {
            // a is shared by all three reads. Each String or StringCollection call moves it past
            // the bytes it consumed, so Values starts right after Value.
            int a = 3;

            Identification = String.ToValue(bytes, ref a);
            Value = String.ToValue(bytes, ref a);
            Values = StringCollection.ToValue(bytes, ref a);
        }

        public KENNUNG_K_SSS(UInt16 id, string[] data) : base(id)
        {
            int a = 0;

            Identification = String.ToValue(data[a++]);
            Value = String.ToValue(data[a++]);
            Values = StringCollection.ToValue(data[a]);
        }

        public override string ToString()
        {
            return (IdName + " : " + String.ToString(Identification) + " " + String.ToString(Value) + " " + "(" + StringCollection.ToString(Values) + ")");
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(Identification), String.ToBytes(Value), StringCollection.ToBytes(Values));
        }
    }
}
