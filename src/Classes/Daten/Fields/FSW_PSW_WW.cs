/*
 * Holds two words, Function and Parameter, and serves as both IFsw and IPsw. They are read in that
 * order, either from bytes after offset 3 or from text tokens 0 and 1, and written in that order
 * after the Id word. The three-list ToString appends the keyword lookups after " // ": it uses
 * fswList for Function and pswList for Parameter, and leaves aswList unused.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields
{
    public class FSW_PSW_WW : DatenField, IFsw, IPsw
    {
        public override string IdName
        {
            get { return "FSW_PSW"; }
        }

        public ushort Function { get; }

        public ushort Parameter { get; }

        public FSW_PSW_WW(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;
            // Word.ToValue advances index, so Parameter is taken from the bytes right after
            // Function.
            Function = Word.ToValue(bytes, ref index);

            Parameter = Word.ToValue(bytes, ref index);
        }


        public FSW_PSW_WW(ushort id, string[] data) : base(id)
        {
            var index = 0;
            // The post-increment moves to token 1 for Parameter.
            Function = Word.ToValue(data[index++]);

            Parameter = Word.ToValue(data[index]);
        }


        public override string ToString()
        {
            return IdName + " : " +
                   Word.ToString(Function) + " " + Word.ToString(Parameter);
        }

        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList)
        {
            return ToString() + " // " +
                   Word.ToString(Function, fswList) + " " + Word.ToString(Parameter, pswList);
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                Word.ToBytes(Function),
                Word.ToBytes(Parameter));
        }
    }
}
