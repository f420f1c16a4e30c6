/*
 * Holds a list of ASW version words and serves as IAsw. The list is read from a record after
 * offset 3 or from one text token, and written after the Id word. The three-list ToString prints
 * the raw list in parentheses, then " // " and the list looked up in aswList; fswList and pswList
 * are not used.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields
{
    public class VERSIONS_ASW_W : DatenField, IAsw
    {
        public override string IdName
        {
            get { return "VERSIONS_ASW"; }
        }

        /// <summary>
        /// ASW version numbers of the ECU
        /// </summary>
        public ushort[] VersionsAsw { get; }

        public VERSIONS_ASW_W(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;
            // The whole list is read in one call, starting right after the first three bytes.
            VersionsAsw = WordCollection.ToValue(bytes, ref index);
        }

        public VERSIONS_ASW_W(ushort id, string[] data) : base(id)
        {
            var index = 0;
            // The list comes from the single token data[0].
            VersionsAsw = WordCollection.ToValue(data[index]);
        }

        public override string ToString()
        {
            return IdName + " : (" + WordCollection.ToString(VersionsAsw) + ")";
        }

        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList)
        {
            return ToString() + " // " + WordCollection.ToString(VersionsAsw, aswList);
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                WordCollection.ToBytes(VersionsAsw)
            );
        }
    }
}
