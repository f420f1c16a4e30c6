/*
 * Holds the SPEICHERORG field as two strings, Structure and Type. They are parsed from a byte
 * record or from data[0] and data[1], and ToBytes writes them back in that order after the Id
 * word.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Files.Intern;
using System;
using String = ElveBex.Classes.Daten.Fields.Helpers.String;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// SPEICHERORG_SS
    /// </summary>
    public class SPEICHERORG_SS : DatenField
    {
        public override string IdName { get { return "SPEICHERORG"; } }

        public string Structure { get; }

        public string Type { get; }

        public SPEICHERORG_SS(UInt16 id, byte[] bytes) : base(id)
        {
            int a = 3;

            // Structure must be read before Type, because both come from the same buffer and Type
            // starts where String.ToValue leaves a.
            Structure = String.ToValue(bytes, ref a);
            Type = String.ToValue(bytes, ref a);
        }

        public SPEICHERORG_SS(UInt16 id, string[] data) : base(id)
        {
            int a = 0;

            Structure = String.ToValue(data[a++]);
            Type = String.ToValue(data[a]);
        }

        public override string ToString()
        {
            return (IdName + " : " + String.ToString(Structure) + " " + String.ToString(Type));
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(Structure), String.ToBytes(Type));
        }
    }
}
