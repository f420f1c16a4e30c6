/*
 * Opens an existing file for reading and writing, hands the stream to the subclass's
 * ReadWriteBytes and closes it in the finally block whether the subclass returns or throws. The
 * subclass's return value, true for cancelled, passes up to FileReaderWriter.
 */
using System.IO;

namespace ElveBex.Classes.FileReaderWriters
{
    public abstract class BinaryFileReaderWriter : FileReaderWriter
    {
        protected abstract bool ReadWriteBytes(Stream stream, FileReaderWriterArgument argument, FileReaderWriterResult result);

        protected override bool ReadWrite(FileReaderWriterArgument argument, FileReaderWriterResult result)
        {
            bool result0;
            Stream stream = null;
            try
            {
                // FileMode.Open throws if the file is missing rather than creating it.
                stream = File.Open(argument.FilePath, FileMode.Open, FileAccess.ReadWrite);
                result0 = ReadWriteBytes(stream, argument, result);
            }
            finally
            {
                stream?.Close();
                stream?.Dispose();
            }
            return result0;
        }
    }

	public abstract class BinaryFileReaderWriterArgument : FileReaderWriterArgument
	{
		protected BinaryFileReaderWriterArgument(string filePath) : base(filePath)
		{
		}
	}

	public abstract class BinaryFileReaderWriterResult : FileReaderWriterResult
	{
		protected BinaryFileReaderWriterResult() : base()
		{
		}
	}
}
