/*
 * Holds one word, AnzSg, under the name NUMSG. It is read from a record after offset 3 or from the
 * first text token, and written as two words, the Id and then AnzSg, through
 * DatenByte.MergeWithParity.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class NUMSG_W : DatenField
    {
        public override string IdName
        {
            get { return "NUMSG"; }
        }

        /// <summary>
        /// Number of groups
        /// </summary>
        public ushort AnzSg { get; }

        public NUMSG_W(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;
            // A single word is read here; nothing follows it in this field.
            AnzSg = Word.ToValue(bytes, ref index);
        }

        public NUMSG_W(ushort id, string[] data) : base(id)
        {
            var index = 0;
            AnzSg = Word.ToValue(data[index]);
        }

        public override string ToString()
        {
            return IdName + " : " + Word.ToString(AnzSg);
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                Word.ToBytes(AnzSg)
            );
        }
    }
}
