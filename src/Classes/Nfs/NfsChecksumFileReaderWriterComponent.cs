using System.ComponentModel;
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.Nfs
{
    /// <summary>
    /// Exposes the flags of the last completed result as properties.
    /// </summary>
    public class NfsChecksumFileReaderWriterComponent : NfsChecksumFileReaderWriter
    {
        #region Public properties

        /// <summary>
        /// Gets the value indicating whether the file was set.
        /// </summary>
        [Browsable(false)]
        public bool IsSetFile { get; set; }

        /// <summary>
        /// Gets the value indicating whether checksums were changed.
        /// </summary>
        [Browsable(false)]
        public bool ChecksumChanged { get; set; }

        /// <summary>
        /// Gets the value indicating whether confirmation must be asked.
        /// </summary>
        [Browsable(false)]
        public bool AskConfirmation { get; set; }

        #endregion

        #region Public methods

        public void ReadWrite(string path, bool askConfirmation, bool confirmed)
        {
            // Reset before starting, so IsSetFile stays false while the worker runs and after a
            // run that yields no result.
            IsSetFile = false;
            RunWorker(path, askConfirmation, confirmed);
        }

        protected override void OnBackgroundWorkerPreCompleted(
            BackgroundWorkerCompletedEventArgs e)
        {
            var result = e.Result as NfsChecksumFileReaderWriterResult;

            // We have a result.
            if (result != null)
            {
                // The flags are copied before the base method runs, so they are in place for
                // whatever the base does next.
                IsSetFile = true;
                ChecksumChanged = result.ChecksumChanged;
                AskConfirmation = result.AskConfirmation;
            }

            base.OnBackgroundWorkerPreCompleted(e);
        }

        #endregion
    }
}
