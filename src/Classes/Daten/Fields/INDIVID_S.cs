/*
 * Holds a list of strings named INDIVID. It is read from a binary record after its first three
 * bytes or from one text token, and written after the Id word; ToString wraps the list in braces.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class INDIVID_S : DatenField
    {
        public override string IdName
        {
            get { return "INDIVID"; }
        }

        public string[] Individual { get; }

        public INDIVID_S(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;
            // The same true flag is given to StringCollection.ToBytes, so a parsed list is written
            // back in the same layout.
            Individual = StringCollection.ToValue(bytes, true, ref index);
        }

        public INDIVID_S(ushort id, string[] data) : base(id)
        {
            var index = 0;
            Individual = StringCollection.ToValue(data[index]);
        }

        public override string ToString()
        {
            return IdName + " : {" + StringCollection.ToString(Individual) + "}";
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                StringCollection.ToBytes(Individual, true)
            );
        }
    }
}
