/*
 * Holds one string under the name VMDIR. It is read from a binary record after offset 3 or from
 * the first text token, and written as the Id word followed by the string through
 * DatenByte.MergeWithParity.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class VMDIR_S : DatenField
    {
        public override string IdName
        {
            get { return "VMDIR"; }
        }

        public string VmDirName { get; }

        public VMDIR_S(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;
            VmDirName = String.ToValue(bytes, ref index);
        }

        public VMDIR_S(ushort id, string[] data) : base(id)
        {
            var index = 0;
            // Only data[0] is read; any other tokens are ignored.
            VmDirName = String.ToValue(data[index]);
        }

        public override string ToString()
        {
            return IdName + " : " + String.ToString(VmDirName);
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                String.ToBytes(VmDirName)
            );
        }
    }
}
