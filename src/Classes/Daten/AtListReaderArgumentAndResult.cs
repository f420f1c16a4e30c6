/*
 * Pairs the AT reader's argument, whose path joins folder and name without a separator and
 * replaces the extension (folder "d\" and name "a.prg" give "d\a.000"), with a result holding the
 * list.
 */
using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.Daten
{
    public class AtListReaderArgument : TextFileReaderArgument
    {
        public AtListReaderArgument(string chassisFolderPath, string atName) : base($@"{chassisFolderPath}{System.IO.Path.GetFileNameWithoutExtension(atName)}.000") { }
    }

    public class AtListReaderResult : TextFileReaderResult
    {
        public AtList AtList { get; set; }
    }
}
