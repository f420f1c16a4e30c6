/*
 * Wraps the trace reader so that the lists read last are kept on the component. Read clears the
 * set flag and starts the worker. When the worker completes with a result, both lists are copied
 * from it and the flag is set again.
 */
using System.ComponentModel;

using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.FswPswNettodatas
{
    public class FswPswNettodataListReaderComponent : FswPswNettodataListReader
    {
        private bool _isSetFswPswNettodataList;
        
        [Category("FswPswNettodataList")]
        [Browsable(true)]
        [Description("The FSW/PSW list associated with the control.")]
        public FswPswFunctionList FswPswFunctionList { get; set; } // For FSW/PSW trace files

        [Category("FswPswNettodataList")]
        [Browsable(true)]
        [Description("The nettodata list associated with the control.")]
        public NettodataList NettodataList { get; set; } // For nettodata trace files

        /// <summary>
        /// The IsSet properties need both the flag and a non-null list; since a read fills only one
        /// list, at most one of the two specific checks is true afterwards.
        /// </summary>
        [Browsable(false)]
        public bool IsSetFswPswNettodataList => _isSetFswPswNettodataList && (FswPswFunctionList != null || NettodataList != null);

        [Browsable(false)]
        public bool IsSetFswPswFunctionList => _isSetFswPswNettodataList && FswPswFunctionList != null;

        [Browsable(false)]
        public bool IsSetNettodataList => _isSetFswPswNettodataList && NettodataList != null;

        public void Clear()
        {
            // Only the flag is reset; the lists keep their old values, but no IsSet property
            // reports them.
            _isSetFswPswNettodataList = false;
        }

        public void Read(string traceFilePath)
        {
            Clear();

            RunWorker(traceFilePath);
        }

        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            var fswPswNettodataListReaderResult = e.Result as FswPswNettodataListReaderResult;

            if (fswPswNettodataListReaderResult != null) {
                FswPswFunctionList = fswPswNettodataListReaderResult.FswPswFunctionList;
                NettodataList = fswPswNettodataListReaderResult.NettodataList;

                _isSetFswPswNettodataList = true;
            }

            base.OnBackgroundWorkerPreCompleted(e);
        }
    }
}
