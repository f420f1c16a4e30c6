using System;
using System.IO;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Checksums;
using ElveBex.Classes.FileReaderWriters;
using ElveBex.Classes.Nfs.Lines;

namespace ElveBex.Classes.Nfs
{
    /// <summary>
    /// A class that updates the checksums in a NFS file.
    /// </summary>
    public class NfsChecksumFileReaderWriter : BinaryFileReaderWriter
    {
        #region Protected methods

        protected override FileReaderWriterResult Result()
        {
            return new NfsChecksumFileReaderWriterResult();
        }

        /// <summary>
        /// Updates the checksums in a NFS file.
        /// </summary>
        /// <param name="filePath">The path to the .NFS file.</param>
        /// <param name="askConfirmation">
        /// The value indicating whether to ask confirmation when changes were made.
        /// </param>
        /// <param name="confirmed">
        /// The value indicating whether user confirmation was given.
        /// </param>
        public void RunWorker(string filePath, bool askConfirmation, bool confirmed)
        {
            RunWorker(
                new NfsChecksumFileReaderWriterArgument(filePath, askConfirmation, confirmed));
        }

        /// <summary>
        /// Walks the stream once, building a line at each newline. Returns true only when
        /// cancellation is pending, and false after a full pass.
        /// </summary>
        protected override bool ReadWriteBytes(
            Stream stream,
            FileReaderWriterArgument argument,
            FileReaderWriterResult result)
        {
            int bytes;
            var lineNr = 1;
            var checksumChanged = false;
            var askConfirmation = ((NfsChecksumFileReaderWriterArgument)argument).AskConfirmation;
            var confirmed = ((NfsChecksumFileReaderWriterArgument)argument).Confirmed;

            // The CRC is never reset, so it accumulates over every hex line in file order. Each
            // keyword line is handed the checksum of all hex lines above it.
            var crc = (ushort)0;
            var newLines = new NfsLines();
            var nfsBuffer = new NfsBuffer();
            var crc16 = new Crc16();

            // Read the NFS file byte by byte.
            while ((bytes = stream.ReadByte()) > -1)
            {
                // Cancellation pending.
                if (CancellationPending) { return true; }

                // Not a valid NFS file.
                if (bytes == 0) { throw new Exception("Not a valid NFS file."); }

                // Add the byte to the buffer.
                var newLine = nfsBuffer.Read((byte)bytes);
                // The end-of-stream test builds a last line that has no trailing newline. Without
                // it, that line would be silently dropped.
                if (newLine || stream.Position == stream.Length)
                {
                    // Build the line.
                    var line = NfsLineBuilder.BuildLine(nfsBuffer.GetBytes(), stream.Position, lineNr);

                    // Calculate the checksum.
                    if (line is HexLine)
                    {
                        var nfsLine = (HexLine)line;
                        // The previous value is passed as the seed, which chains this line onto
                        // the running checksum.
                        crc = crc16.CalculateCrc(nfsLine.CrcBytes, crc);
                    }
                    // Set the checksum.
                    else if (line is KeywordLine)
                    {
                        ((KeywordLine)line).SetCrc(crc, lineNr);
                    }

                    // Check if we're going to write a new checksum.
                    if (line.ChecksumChanged)
                    {
                        // This flag is set even when the line is not queued, so the result reports
                        // a needed change while confirmation is still pending.
                        checksumChanged = true;

                        // Write without asking confirmation.
                        if (!askConfirmation || confirmed)
                        {
                            // Only lines whose checksum changed are queued. Unchanged lines are
                            // never rewritten.
                            newLines.Add(line);
                        }
                        // Ask confirmation.
                        else
                        {
                            ((NfsChecksumFileReaderWriterResult)result).AskConfirmation = true;
                        }
                    }

                    // Clears the buffer so the next line starts at index 0. lineNr counts every
                    // line from 1, comment lines included.
                    nfsBuffer.Clear();
                    lineNr++;
                }
            }

            // Write the lines from the new list.
            foreach (var line in newLines)
            {
                // Writing is deferred until the whole stream has been read, so no write moves the
                // stream position during the read loop.
                line.Write(stream);
            }

            ((NfsChecksumFileReaderWriterResult)result).ChecksumChanged = checksumChanged;
            return false;
        }

        /// <summary>
        /// "Loaded" is logged only on an unconfirmed run. When confirmation is pending, nothing
        /// about changes is logged here.
        /// </summary>
        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            // We have a successful result.
            var result = e.Result as NfsChecksumFileReaderWriterResult;
            if (result != null)
            {
                // Log the loaded file when not yet confirmed.
                if (!((NfsChecksumFileReaderWriterArgument)e.Argument).Confirmed)
                {
                    LogAppendLine(
                        $"Loaded NFS file \"{((NfsChecksumFileReaderWriterArgument)e.Argument).FilePath}\".",
                        Components.Log.LogSeverity.Info);
                }
                // No changes.
                if (!result.ChecksumChanged)
                {
                    LogAppendLine(
                        $"No changes were required to NFS file \"{((NfsChecksumFileReaderWriterArgument)e.Argument).FilePath}\".",
                        Components.Log.LogSeverity.Info,
                        ((NfsChecksumFileReaderWriterArgument)e.Argument).FilePath,
                        Components.Log.LogPathType.TextFile);
                }
                // Changes were made without requiring confirmation.
                else if (!result.AskConfirmation)
                {
                    LogAppendLine(
                        $"Updated checksum(s) in NFS file \"{((NfsChecksumFileReaderWriterArgument)e.Argument).FilePath}\".",
                        Components.Log.LogSeverity.Info,
                        ((NfsChecksumFileReaderWriterArgument)e.Argument).FilePath,
                        Components.Log.LogPathType.TextFile);
                }
            }

            base.OnBackgroundWorkerPreCompleted(e);
        }

        #endregion
    }
}
