/*
 * Opens a text file through a TextStreamReader decoded with CodePage, hands it to the subclass's
 * ReadText and closes it in the finally block even when reading throws. CodePage defaults to
 * Windows-1252, and GetStreamReader is virtual, so subclasses can change the encoding or the
 * reader. The return value of ReadText, true for cancelled, passes straight back to FileReader.
 */
using System.Text;
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.FileReaders
{
    public abstract class TextFileReader : FileReader
    {
        protected abstract bool ReadText(TextStreamReader streamReader, FileReaderArgument argument, FileReaderResult result);

        protected virtual int CodePage { get { return 1252; } }

        protected override bool Read(FileReaderArgument argument, FileReaderResult result)
        {
            bool result0;
            TextStreamReader streamReader = null;
            try
            {
                streamReader = GetStreamReader(argument.FilePath);
                result0 = ReadText(streamReader, argument, result);
            }
            finally
            {
                streamReader?.Close();
                streamReader?.Dispose();
            }
            return result0;
        }

        protected virtual TextStreamReader GetStreamReader(string filepath)
        {
            return new TextStreamReader(filepath, Encoding.GetEncoding(CodePage));
        }
    }

	public abstract class TextFileReaderArgument : FileReaderArgument
	{
		protected TextFileReaderArgument(string filePath) : base(filePath)
		{
		}
	}

	public abstract class TextFileReaderResult : FileReaderResult
	{
		protected TextFileReaderResult() : base()
		{
		}
	}
}
