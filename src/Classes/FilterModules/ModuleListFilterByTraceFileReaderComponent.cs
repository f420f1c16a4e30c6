using System.ComponentModel;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.FswPswNettodatas;
using ElveBex.Classes.Keywords;
using ElveBex.Classes.Modules;

namespace ElveBex.Classes.FilterModules
{
    /// <summary>
    /// This class reads trace files and sets a <see cref="ModuleList"/>.
    /// </summary>
    public class ModuleListFilterByTraceFileReaderComponent : ModuleListFilterByTraceFileReader
    {
        #region Private fields

        /// <summary>
        /// The value indicating whether the module list was set.
        /// </summary>
        private bool _isSetModuleList;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the module list associated with the control.
        /// </summary>
        [Category("ModuleList")]
        [Browsable(true)]
        [Description("The module list associated with the control.")]
        public ModuleList ModuleList { get; set; }

        /// <summary>
        /// Gets or sets the best matching module list associated with the control.
        /// </summary>
        [Category("ModuleList")]
        [Browsable(true)]
        [Description("The best matching module list associated with the control.")]
        public string BestMatch { get; set; }

        /// <summary>
        /// Gets the value indicating whether the <see cref="ModuleList"/>
        /// was set.
        /// </summary>
        [Browsable(false)]
        public bool IsSetModuleList => _isSetModuleList && ModuleList != null;

        #endregion

        #region Public methods

        /// <summary>
        /// Clears the structures.
        /// </summary>
        public void Clear()
        {
            // Only the flag is reset. ModuleList and BestMatch keep their old values, but
            // IsSetModuleList reads false until a new result arrives.
            _isSetModuleList = false;
        }

        /// <summary>
        /// Read a folder.
        /// </summary>
        /// <param name="chassisFolderPath">The path of chassis folder.</param>
        /// <param name="moduleList">The module list.</param>
        /// <param name="functionKeywordList">The function keyword list.</param>
        /// <param name="parameterKeywordList">The parameter keyword list.</param>
        /// <param name="fswPswList">The FSW PSW function list.</param>
        /// <param name="nettodataList">The nettodata list.</param>
        public void Read(
            string chassisFolderPath,
            ModuleList moduleList,
            KeywordList functionKeywordList,
            KeywordList parameterKeywordList,
            FswPswFunctionList fswPswList,
            NettodataList nettodataList)
        {
            // Clearing first keeps IsSetModuleList false while the worker runs, and also when the
            // run ends without a result.
            Clear();
            // The work runs in the background. ModuleList and BestMatch are updated in
            // OnBackgroundWorkerPreCompleted, not when this call returns.
            RunWorker(
                chassisFolderPath,
                moduleList,
                functionKeywordList,
                parameterKeywordList,
                fswPswList,
                nettodataList);
        }

        /// <summary>
        /// <para>
        /// This method is executed before a
        /// <see cref="E:System.ComponentModel.BackgroundWorker.RunWorkerCompleted" /> event
        /// is raised.
        /// </para>
        /// <para>
        /// It implements the default behavior, however it can be overridden to customize
        /// the behavior.
        /// </para>
        /// </summary>
        /// <param name="e">A <see cref="BackgroundWorkerCompletedEventArgs" /> containing the event data.</param>
        protected override void OnBackgroundWorkerPreCompleted(
            BackgroundWorkerCompletedEventArgs e)
        {
            // When the result is missing or of another type, the previous ModuleList and BestMatch
            // are kept and the flag stays false.
            var result = e.Result as ModuleListFilterByTraceFileReaderResult;

            // We have a result.
            if (result != null)
            {
                ModuleList = result.ModuleList;
                BestMatch = result.BestMatch;
                // The flag is set after both values. IsSetModuleList also requires a non-null
                // ModuleList, so a null list in the result still reads as not set.
                _isSetModuleList = true;
            }

            // The base method is called last, so it runs with the updated list, best match and
            // flag.
            base.OnBackgroundWorkerPreCompleted(e);
        }

        #endregion
    }
}
