using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// Entry holding one string name. Unlike the other entries here, ToBytes writes no id word,
    /// only the string and parity.
    /// </summary>
    public class SGZEILE_S : DatenField
    {
        public override string IdName
        {
            get { return "SGZEILE"; }
        }

        public string SgName { get; }

        /// <summary>
        /// Reading starts at offset 3, though ToBytes writes no id word before the string.
        /// </summary>
        public SGZEILE_S(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;
            SgName = String.ToValue(bytes, ref index);
        }

        public SGZEILE_S(ushort id, string[] data) : base(id)
        {
            var index = 0;
            SgName = String.ToValue(data[index]);
        }

        public override string ToString()
        {
            return IdName + " : " + String.ToString(SgName);
        }

        /// <summary>
        /// The output holds only the string and parity, with no id word.
        /// </summary>
        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                String.ToBytes(SgName)
            );
        }
    }
}
