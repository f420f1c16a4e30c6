/*
 * Holds the PARZUWEISUNG_PSW1 field: a 16-bit Parameter and a byte collection. Besides the
 * byte-record and string-array constructors, a third constructor takes both values directly. The
 * keyword-aware ToString formats Parameter against the pswList.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Files.Intern;
using ElveBex.Classes.Keywords;
using System;
using String = ElveBex.Classes.Daten.Fields.Helpers.String;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// PARZUWEISUNG_PSW1_WB
    /// </summary>
    public class PARZUWEISUNG_PSW1_WB : DatenField, IPsw
    {
        public override string IdName { get { return "PARZUWEISUNG_PSW1"; } }

        public UInt16 Parameter { get; }

        public byte[] Values { get; }

        public PARZUWEISUNG_PSW1_WB(UInt16 id, byte[] bytes) : base(id)
        {
            // Parameter is read first from offset 3. The byte collection then starts wherever
            // Word.ToValue leaves a.
            int a = 3;

            Parameter = Word.ToValue(bytes, ref a);
            Values = ByteCollection.ToValue(bytes, ref a);
        }

        public PARZUWEISUNG_PSW1_WB(UInt16 id, string[] data) : base(id)
        {
            int a = 0;

            Parameter = Word.ToValue(data[a++]);
            Values = ByteCollection.ToValue(data[a]);
        }

        public PARZUWEISUNG_PSW1_WB(UInt16 id, UInt16 parameter, byte[] values) : base(id)
        {
            // The values array is stored as passed, so later changes the caller makes to it show
            // up in Values and in the output of ToBytes.
            Parameter = parameter;
            Values = values;
        }

        public override string ToString()
        {
            return (IdName + " : " + Word.ToString(Parameter) + " " + "(" + ByteCollection.ToString(Values) + ")");
        }

        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList)
        {
            string retVal = ToString();

            // Unlike the plain ToString, this appends Parameter formatted against pswList after "
            // // ".
            retVal += " // " + Word.ToString(Parameter, pswList);

            return retVal;
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(Word.ToBytes(Id), Word.ToBytes(Parameter), ByteCollection.ToBytes(Values));
        }
    }
}
