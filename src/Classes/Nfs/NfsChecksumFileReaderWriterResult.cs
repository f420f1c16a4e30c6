using ElveBex.Classes.FileReaderWriters;

namespace ElveBex.Classes.Nfs
{
    /// <summary>
    /// This class represents the result of a <see cref="NfsChecksumFileReaderWriter"/>.
    /// </summary>
    public class NfsChecksumFileReaderWriterResult : BinaryFileReaderWriterResult
    {
        #region Public properties

        /// <summary>
        /// Gets or sets the value indicating whether confirmation must be asked.
        /// </summary>
        public bool AskConfirmation { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether checksums were changed.
        /// </summary>
        public bool ChecksumChanged { get; set; }

        #endregion
    }
}
