/*
 * Keeps the FunctionList from the latest completed read for callers that hold this component. Read
 * clears the flag before starting the worker, so IsSetFunctionList stays false while a read runs
 * and after one ends without a FunctionListReaderResult. The previous list object itself stays in
 * place until a new result replaces it.
 */
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Keywords;
using ElveBex.Classes.Options;
using ElveBex.Classes.Translations;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElveBex.Classes.Functions
{
    public class FunctionListReaderComponent : FunctionListReader
    {
        private Boolean _isSetFunctionList;

        [Category("KeywordList"), Browsable(true)]
        [Description("The keyword list associated with the control.")]
        public FunctionList FunctionList { get; set; }

        [Browsable(false)]
        public Boolean IsSetFunctionList { get { return _isSetFunctionList && FunctionList != null; } }

        public void Clear()
        {
            _isSetFunctionList = false;
        }

        public void Read(String zendavoExpertDatenFolderPath, String chassisName, String moduleName, Int32 moduleCodingIndex, KeywordList functionKeywordList, KeywordList parameterKeywordList, TranslationList translationList, KeywordList optionKeywordList, OptionFunctionList optionList)
        {
            Clear();
            RunWorker(zendavoExpertDatenFolderPath, chassisName, moduleName, moduleCodingIndex, functionKeywordList, parameterKeywordList, translationList, optionKeywordList, optionList);
        }

        /// <summary>
        /// The list and flag are set before the base handler runs, so the summary logging and
        /// anything after it see the new list.
        /// </summary>
        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            if (e.Result is FunctionListReaderResult result)
            {
                this.FunctionList = result.FunctionList;
                _isSetFunctionList = true;
            }

            base.OnBackgroundWorkerPreCompleted(e);
        }
    }
}
