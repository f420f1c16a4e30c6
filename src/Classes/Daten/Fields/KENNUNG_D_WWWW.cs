/*
 * Holds one UshortUshort value followed by a list of them under the name KENNUNG_D. The single
 * value is read first and the list directly after it, from bytes after offset 3 or from text
 * tokens 0 and 1. ToBytes writes them in that order after the Id word, and ToString prints the
 * list in parentheses.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class KENNUNG_D_WWWW : DatenField
    {
        public override string IdName
        {
            get { return "KENNUNG_D"; }
        }

        public UshortUshort Value { get; }

        public UshortUshort[] Values { get; }

        public KENNUNG_D_WWWW(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;

            // index is shared by ref, so WordRangeCollection starts where WordRange stopped;
            // swapping these reads would misalign both.
            Value = WordRange.ToValue(bytes, ref index);
            Values = WordRangeCollection.ToValue(bytes, ref index);
        }

        public KENNUNG_D_WWWW(ushort id, string[] data) : base(id)
        {
            var index = 0;

            Value = WordRange.ToValue(data[index++]);
            Values = WordRangeCollection.ToValue(data[index]);
        }

        public override string ToString()
        {
            return IdName + " : " + WordRange.ToString((Value)) + " (" + WordRangeCollection.ToString(Values) + ")";
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                WordRange.ToBytes(Value),
                WordRangeCollection.ToBytes(Values)
            );
        }
    }
}
