/*
 * Holds a group name string followed by one byte. The binary, text and byte-writing paths all keep
 * the string-then-byte order.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    //GRUPPEN_BEZ
    //--------------------------------------
    //Group : [Länge]String [Länge]Byte
    //--------------------------------------
    public class GRUPPEN_BEZ_SB : DatenField
    {
        public override string IdName => "GRUPPEN_BEZ";
        public string Group { get; }
        public byte SwitchGroup { get; }

        public GRUPPEN_BEZ_SB(ushort id, byte[] bytes) : base(id)
        {
            // Starts after the leading byte and the two-byte identifier.
            var index = 3;
            Group = String.ToValue(bytes, ref index);
            SwitchGroup = Helpers.Byte.ToValue(bytes, ref index);
        }

        public GRUPPEN_BEZ_SB(ushort id, string[] data) : base(id)
        {
            var index = 0;
            Group = String.ToValue(data[index++]);
            SwitchGroup = Helpers.Byte.ToValue(data[index]);
        }

        public override string ToString()
        {
            return $"{IdName} : {String.ToString(Group)} {Helpers.Byte.ToString(SwitchGroup)}";
        }

        /// <summary>
        /// The identifier goes first, then the fields in the order the byte constructor reads them.
        /// MergeWithParity joins the pieces.
        /// </summary>
        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                String.ToBytes(Group),
                Helpers.Byte.ToBytes(SwitchGroup)
            );
        }
    }
}
