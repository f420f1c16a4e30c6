/*
 * Creates or truncates the target file, passes the stream to the subclass's WriteBytes and closes
 * it in the finally block even when writing throws. File.Create empties an existing file
 * immediately, so its old content is gone once writing starts. WriteBytes returns true to cancel,
 * and FileWriter then deletes the file.
 */
using System.IO;

namespace ElveBex.Classes.FileWriters
{
    public abstract class BinaryFileWriter : FileWriter
    {
        protected abstract bool WriteBytes(Stream stream, FileWriterArgument argument, FileWriterResult result);

        protected override bool Write(FileWriterArgument argument, FileWriterResult result)
        {
            bool result0;
            Stream stream = null;
            try
            {
                stream = File.Create(argument.FilePath);
                result0 = WriteBytes(stream, argument, result);
            }
            finally
            {
                stream?.Close();
                stream?.Dispose();
            }
            return result0;
        }
    }

	public class BinaryFileWriterArgument : FileWriterArgument
	{
		public BinaryFileWriterArgument(string filePath) : base(filePath)
		{
		}
	}

	public class BinaryFileWriterResult : FileWriterResult
	{
		public BinaryFileWriterResult() : base()
		{
		}
	}
}
