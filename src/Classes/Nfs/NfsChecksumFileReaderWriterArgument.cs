namespace ElveBex.Classes.Nfs
{
    using ElveBex.Classes.FileReaderWriters;

    /// <summary>
    /// This class represents the argument of a <see cref="NfsChecksumFileReaderWriter"/>.
    /// </summary>
    public class NfsChecksumFileReaderWriterArgument : BinaryFileReaderWriterArgument
    {
        /// <summary>
        /// Changes are written when askConfirmation is false or confirmed is true. Otherwise the
        /// result only flags that confirmation is needed.
        /// </summary>
        public NfsChecksumFileReaderWriterArgument(string filePath, bool askConfirmation, bool confirmed)
            : base(filePath)
        {
            AskConfirmation = askConfirmation;
            Confirmed = confirmed;
        }

        #region Public methods

        /// <summary>
        /// Gets the value indicating whether to ask confirmation when changes were made.
        /// </summary>
        public bool AskConfirmation { get; }

        /// <summary>
        /// Gets the value indicating whether user confirmation was given.
        /// </summary>
        public bool Confirmed { get; }

        #endregion
    }
}
