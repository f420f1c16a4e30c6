/*
 * Holds a single function word under the name FSW and serves as IFsw. It is read from a record
 * after offset 3 or from the first text token, and written after the Id word. The three-list
 * ToString adds the fswList lookup of Function after " // "; the psw and asw lists are ignored.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields
{
    public class FSW_W : DatenField, IFsw
    {
        public override string IdName
        {
            get { return "FSW"; }
        }

        public ushort Function { get; }

        public FSW_W(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;
            // The bytes before offset 3 are not read.
            Function = Word.ToValue(bytes, ref index);
        }


        public FSW_W(ushort id, string[] data) : base(id)
        {
            var index = 0;
            Function = Word.ToValue(data[index]);
        }


        public override string ToString()
        {
            return IdName + " : " +
                   Word.ToString(Function);
        }

        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList)
        {
            return ToString() + " // " +
                   Word.ToString(Function, fswList);
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                Word.ToBytes(Function));
        }
    }
}
