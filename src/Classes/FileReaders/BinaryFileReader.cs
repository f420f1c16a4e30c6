/*
 * Opens a file read-only, lets the subclass's ReadBytes consume the stream and closes it in the
 * finally block even if reading throws. The subclass's return value, true for cancelled, flows
 * back to FileReader, which sets the worker's cancel flag from it.
 */
using System.IO;

namespace ElveBex.Classes.FileReaders
{
    public abstract class BinaryFileReader : FileReader
    {
        protected abstract bool ReadBytes(Stream stream, FileReaderArgument argument, FileReaderResult result);

        protected override bool Read(FileReaderArgument argument, FileReaderResult result)
        {
            bool result0;
            Stream stream = null;
            try
            {
                // OpenRead throws when the file is missing.
                stream = File.OpenRead(argument.FilePath);
                result0 = ReadBytes(stream, argument, result);
            }
            finally
            {
                stream?.Close();
                stream?.Dispose();
            }
            return result0;
        }
    }

	public abstract class BinaryFileReaderArgument : FileReaderArgument
	{
        protected BinaryFileReaderArgument(string filePath) : base(filePath)
        {
        }
    }

	public abstract class BinaryFileReaderResult : FileReaderResult
	{
        protected BinaryFileReaderResult() : base() { }
    }
}
