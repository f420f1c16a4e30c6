/*
 * Opens a StreamWriter on the target path with the CodePage encoding, Windows-1252 by default. It
 * hands the writer to the subclass's WriteText and closes it in the finally block even when
 * writing throws. WriteText's return value, true for cancelled, goes back to FileWriter.
 */
using System.IO;
using System.Text;

namespace ElveBex.Classes.FileWriters
{
    public abstract class TextFileWriter : FileWriter
    {
        protected abstract bool WriteText(StreamWriter streamWriter, FileWriterArgument argument, FileWriterResult result);

        public virtual int CodePage { get { return 1252; } }
        
        protected override bool Write(FileWriterArgument argument, FileWriterResult result)
        {
            bool result0;
            StreamWriter streamWriter = null;
            try
            {
                // Passing false for append truncates an existing file; closing in the finally
                // block flushes whatever is still buffered.
                streamWriter = new StreamWriter(argument.FilePath, false, Encoding.GetEncoding(CodePage));
                result0 = WriteText(streamWriter, argument, result);
            }
            finally
            {
                streamWriter?.Close();
                streamWriter?.Dispose();
            }
            return result0;
        }
    }
    
	public class TextFileWriterArgument : FileWriterArgument
	{
		public TextFileWriterArgument(string filePath) : base(filePath)
		{
		}
	}
	public class TextFileWriterResult : FileWriterResult
	{
		public TextFileWriterResult() : base()
		{
		}
	}
}
