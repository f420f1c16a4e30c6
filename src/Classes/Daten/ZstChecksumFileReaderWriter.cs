/*
 * Verifies and repairs the one-byte checksum stored at the end of a ZST file, which is opened for
 * reading and writing on a background worker. The file must end in the five characters newline,
 * "C", space and two uppercase hex digits. The checksum is the XOR of every byte before the last
 * four, and any zero byte rejects the file. When the stored value differs, the new one is written
 * at once unless confirmation was requested and not yet given; in that case the result only flags
 * it. The component subclass copies those flags onto itself on completion, so the caller can read
 * them and run again with confirmation.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.FileReaderWriters;

namespace ElveBex.Classes.Daten
{
    public class ZstChecksumFileReaderWriterComponent : ZstChecksumFileReaderWriter
    {
        [Browsable(false)] public bool IsSetFile { get; set; }
        [Browsable(false)] public bool ChecksumChanged { get; set; }
        [Browsable(false)] public bool AskConfirmation { get; set; }

        /// <summary>
        /// IsSetFile is cleared first, so it reads true only after a run that produced a result.
        /// </summary>
        public void ReadWrite(string path, bool askConfirmation, bool confirmed)
        {
            IsSetFile = false;
            RunWorker(path, askConfirmation, confirmed);
        }

        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            if (e.Result is ZstChecksumFileReaderWriterResult result)
            {
                IsSetFile = true;
                ChecksumChanged = result.ChecksumChanged;
                AskConfirmation = result.AskConfirmation;
            }
            base.OnBackgroundWorkerPreCompleted(e);
        }
    }

    public class ZstChecksumFileReaderWriterArgument : BinaryFileReaderWriterArgument
    {
        public bool AskConfirmation { get; }
        public bool Confirmed { get; }
        public ZstChecksumFileReaderWriterArgument(string filePath, bool askConfirmation, bool confirmed) : base(filePath)
        {
            AskConfirmation = askConfirmation;
            Confirmed = confirmed;
        }
    }

    public class ZstChecksumFileReaderWriterResult : BinaryFileReaderWriterResult
    {
        public bool AskConfirmation { get; set; }
        public bool ChecksumChanged { get; set; }
        public ZstChecksumFileReaderWriterResult() : base() { }
    }

    public class ZstChecksumFileReaderWriter : BinaryFileReaderWriter
    {
        protected override FileReaderWriterResult Result() { return new ZstChecksumFileReaderWriterResult(); }

        public void RunWorker(string filePath, bool askConfirmation, bool confirmed) { RunWorker(new ZstChecksumFileReaderWriterArgument(filePath, askConfirmation, confirmed)); }

        /// <summary>
        /// Returns true only when cancelled during the XOR pass, before anything is written.
        /// </summary>
        protected override bool ReadWriteBytes(Stream stream, FileReaderWriterArgument argument, FileReaderWriterResult result)
        {
            bool askConfirmation = ((ZstChecksumFileReaderWriterArgument)argument).AskConfirmation;
            bool confirmed = ((ZstChecksumFileReaderWriterArgument)argument).Confirmed;

            byte checksum = ReadChecksum(stream);

            byte xor = 0;
            // ReadChecksum left the position at the end of the stream, so the XOR pass must
            // rewind.
            stream.Position = 0;
            // Stopping four bytes short includes the newline before "C XX" in the XOR but excludes
            // "C", the space and both digits; a 10-byte file XORs positions 0 to 5.
            for (int i = 0; i < stream.Length - 4; i++)
            {
                if (CancellationPending) return true;
                byte b = (byte)stream.ReadByte();
                if (b == 0) throw new Exception("Not a valid ZST file.");
                xor ^= b;
            }

            if (checksum != xor)
            {
                ((ZstChecksumFileReaderWriterResult)result).ChecksumChanged = true;
                // Writes when no confirmation was asked for or it was already given; only the
                // asked-but-unconfirmed case defers to the caller.
                if (!askConfirmation | confirmed) WriteChecksum(stream, xor);
                else ((ZstChecksumFileReaderWriterResult)result).AskConfirmation = true;
            }
            return false;
        }

        private static byte ReadChecksum(Stream stream)
        {
            string s = string.Empty;
            if (stream.Position != stream.Length - 5) stream.Position = stream.Length - 5;
            // Each byte becomes one char, so the regex sees exactly the last five bytes of the
            // file.
            for (int i = 0; i < 5; i++) s += ((char)stream.ReadByte()).ToString();
            Regex regexChecksum = new Regex("^\nC (?<checksum>[0-9A-F][0-9A-F])$");
            Match matchChecksum = regexChecksum.Match(s);
            if (!matchChecksum.Success) throw new Exception("Not a valid ZST file.");
            if (!byte.TryParse(matchChecksum.Groups["checksum"].Value, NumberStyles.HexNumber, null, out byte b)) throw new Exception("Not a valid ZST file.");
            return b;
        }

        private static void WriteChecksum(Stream stream, byte checksum)
        {
            // Overwrites just the two hex digits in place, leaving the "\nC " prefix and the file
            // length unchanged; 0x3A is written as '3' then 'A'.
            if (stream.Position != stream.Length - 2) stream.Position = stream.Length - 2;
            string s = checksum.ToString("X2");
            stream.WriteByte((byte)s[0]);
            stream.WriteByte((byte)s[1]);
        }

        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            if (e.Result is ZstChecksumFileReaderWriterResult result)
            {
                // A run with Confirmed set skips the "Loaded" line; when confirmation is still
                // pending, only that line is logged.
                if (!((ZstChecksumFileReaderWriterArgument)e.Argument).Confirmed)
                    LogAppendLine($"Loaded ZST file \"{((ZstChecksumFileReaderWriterArgument)e.Argument).FilePath}\".", Components.Log.LogSeverity.Info);
                if (!result.ChecksumChanged)
                    LogAppendLine($"No changes were required to ZST file \"{((ZstChecksumFileReaderWriterArgument)e.Argument).FilePath}\".", Components.Log.LogSeverity.Info, ((ZstChecksumFileReaderWriterArgument)e.Argument).FilePath, Components.Log.LogPathType.TextFile);
                else if (!result.AskConfirmation)
                    LogAppendLine($"Updated checksum in ZST file \"{((ZstChecksumFileReaderWriterArgument)e.Argument).FilePath}\".", Components.Log.LogSeverity.Info, ((ZstChecksumFileReaderWriterArgument)e.Argument).FilePath, Components.Log.LogPathType.TextFile);
            }
            base.OnBackgroundWorkerPreCompleted(e);
        }
    }
}
