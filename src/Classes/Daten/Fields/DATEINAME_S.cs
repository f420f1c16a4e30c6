/*
 * Holds the DATEINAME field, a single Name string. Name is parsed from a byte record or from
 * data[0], and ToBytes passes the Id word and Name to DatenByte.MergeWithParity.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Files.Intern;
using System;
using String = ElveBex.Classes.Daten.Fields.Helpers.String;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// DATEINAME_S
    /// </summary>
    public class DATEINAME_S : DatenField
    {
        public override string IdName { get { return "DATEINAME"; } }

        public string Name { get; }

        public DATEINAME_S(UInt16 id, byte[] bytes) : base(id)
        {
            // Parsing starts at offset 3, so the first three bytes of the buffer are never read
            // into Name.
            int a = 3;

            Name = String.ToValue(bytes, ref a);
        }

        public DATEINAME_S(UInt16 id, string[] data) : base(id)
        {
            int a = 0;

            Name = String.ToValue(data[a]);
        }

        public override string ToString()
        {
            return (IdName + " : " + String.ToString(Name));
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(Name));
        }
    }
}
