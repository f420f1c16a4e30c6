/*
 * Builds the keyword file path by plain concatenation, so the chassis folder path must already end
 * with a directory separator. Example: type Psw with index "3" gives "<folder>SWTPSW03.DAT". An
 * index longer than two characters is kept whole.
 */
using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.Keywords
{
    public class KeywordListReaderArgument : BinaryFileReaderArgument
    {
        private readonly KeywordListReader.KeywordListTypes _keywordlisttype;
        public KeywordListReader.KeywordListTypes KeywordListType
        {
            get { return _keywordlisttype; }
        }

        public KeywordListReaderArgument(string chassisfolderpath, string swtindex, KeywordListReader.KeywordListTypes keywordlisttype) : base(chassisfolderpath + "SWT" + keywordlisttype.ToString().ToUpperInvariant() + swtindex.PadLeft(2, '0') + ".DAT")
        {
            _keywordlisttype = keywordlisttype;
        }
    }
}
