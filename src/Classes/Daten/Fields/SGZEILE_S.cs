/*
 * Holds one string under the name SGZEILE, stored in SgName. It is read from bytes after offset 3
 * or from the first text token, and written after the Id word through DatenByte.MergeWithParity.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class SGZEILE_S : DatenField
    {
        public override string IdName
        {
            get { return "SGZEILE"; }
        }

        public string SgName { get; }

        public SGZEILE_S(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;
            SgName = String.ToValue(bytes, ref index);
        }

        public SGZEILE_S(ushort id, string[] data) : base(id)
        {
            var index = 0;
            // Further tokens, if any, are ignored.
            SgName = String.ToValue(data[index]);
        }

        public override string ToString()
        {
            return IdName + " : " + String.ToString(SgName);
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                String.ToBytes(SgName)
            );
        }
    }
}
