/*
 * Opens each file of a multi-file read read-only and hands the stream, with its index in the list,
 * to the subclass's ReadBytes. Any exception from opening or reading is caught, so that file
 * yields false and MultiFileReader goes on to the next path; only a true return from ReadBytes
 * stops the loop.
 */
using System;
using System.IO;

namespace ElveBex.Classes.FileReaders
{
    public abstract class MultiBinaryFileReader : MultiFileReader
    {
        protected abstract bool ReadBytes(int index, string filePath, Stream stream, MultiFileReaderArgument argument, MultiFileReaderResult result);

        protected override bool Read(int index, string filePath, MultiFileReaderArgument argument, MultiFileReaderResult result)
        {
            bool result0 = false;
            Stream stream = null;
            try
            {
                stream = File.OpenRead(filePath);
                result0 = ReadBytes(index, filePath, stream, argument, result);
            }
            catch (Exception)
            {
            }
            finally
            {
                stream?.Close();
                stream?.Dispose();
            }
            return result0;
        }

        /// <summary>
        /// Re-declared abstract, so each binary subclass must still supply AfterReadAll.
        /// </summary>
        protected abstract override void AfterReadAll(MultiFileReaderArgument argument, MultiFileReaderResult result);
    }

	public abstract class MultiBinaryFileReaderArgument : MultiFileReaderArgument
	{
		protected MultiBinaryFileReaderArgument() : base()
		{
		}
	}

	public abstract class MultiBinaryFileReaderResult : MultiFileReaderResult
	{
		protected MultiBinaryFileReaderResult() : base()
		{
		}
	}
}
