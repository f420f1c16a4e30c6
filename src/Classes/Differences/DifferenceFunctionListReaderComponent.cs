/*
 * Runs the difference reader on a background worker and keeps the list it produces as a
 * designer-browsable property. Read clears the set flag, then starts the worker. On completion the
 * pre-completed hook stores the result's list and sets the flag before the base handler runs.
 */
using System.ComponentModel;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.TraceFunctions;

namespace ElveBex.Classes.Differences
{
    public class DifferenceFunctionListReaderComponent : DifferenceFunctionListReader
    {
        #region Properties
        [Category("KeywordList"), Browsable(true), Description("The keyword list associated with the control.")]
        public DifferenceFunctionList DifferenceFunctionList { get; set; }

        /// <summary>
        /// Clear resets only this flag; the last list stays in DifferenceFunctionList.
        /// </summary>
        private bool _isSetDifferenceFunctionList;
        [Browsable(false)]
        public bool IsSetDifferenceFunctionList { get { return _isSetDifferenceFunctionList && DifferenceFunctionList != null; } }
        #endregion

        #region Methods - Public - Clear
        public void Clear()
        {
            _isSetDifferenceFunctionList = false;
        }
        #endregion

        #region Methods - Public - Run Worker
        /// <summary>
        /// Hides the base Read so that IsSetDifferenceFunctionList reads false from the moment a
        /// new read starts until it completes.
        /// </summary>
        public new void Read(TraceFunctionList traceFunctionList1, TraceFunctionList traceFunctionList2)
        {
            Clear();
            RunWorker(traceFunctionList1, traceFunctionList2);
        }
        #endregion

        #region Methods - Protected - On Background Worker PreCompleted
        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            // Any other result type leaves the list unchanged and the flag cleared.
            var result = e.Result as DifferenceFunctionListReaderResult;
            if (result != null)
            {
                DifferenceFunctionList = result.DifferenceFunctionList;
                _isSetDifferenceFunctionList = true;
            }
            base.OnBackgroundWorkerPreCompleted(e);
        }
        #endregion
    }
}
