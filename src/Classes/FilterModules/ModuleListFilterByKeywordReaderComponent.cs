/*
 * Component wrapper around the keyword filter reader that keeps the last filtered module list
 * available to designer and UI code. Read first clears the ready flag and then starts the
 * background worker with the given settings. When the worker completes with a keyword reader
 * result, that result's module list replaces ModuleList and the flag is set before the base
 * completion handling runs.
 */
using System.ComponentModel;

using ElveBex.Classes.Keywords;
using ElveBex.Classes.Modules;
using ElveBex.Classes.Options;
using ElveBex.Classes.Translations;
using ElveBex.Components.Find.Enumerations;

namespace ElveBex.Classes.FilterModules
{
    public class ModuleListFilterByKeywordReaderComponent : ModuleListFilterByKeywordFilterReader
    {
        private bool _isSetModuleList;

        [Category("ModuleList")]
        [Browsable(true)]
        [Description("The module list associated with the control.")]
        public ModuleList ModuleList { get; set; }

        /// <summary>
        /// True only after a completed run delivered a result and while ModuleList is not null;
        /// assigning ModuleList by hand does not raise it.
        /// </summary>
        [Browsable(false)]
        public bool IsSetModuleList => _isSetModuleList && ModuleList != null;

        public void Clear()
        {
            // Only the flag is reset; the previous ModuleList stays in place until a new result
            // replaces it.
            _isSetModuleList = false;
        }

        public void Read(string chassisFolderPath, ModuleList moduleList, KeywordList functionKeywordList, KeywordList parameterKeywordList, TranslationList translationList, KeywordList optionKeywords, OptionFunctionList optionList, FindTargets findTarget, string findKeyword, FindKeywordMatches findKeywordMatch, bool findKeywordLookInGroups, bool findKeywordLookInFunctions, bool findKeywordLookInParameters, bool findKeywordLookInTranslations, string findOrderOption, FindOrderOptionMatches findOrderOptionMatch)
        {
            Clear();
            RunWorker(chassisFolderPath, moduleList, functionKeywordList, parameterKeywordList, translationList, optionKeywords, optionList, findTarget, findKeyword, findKeywordMatch, findKeywordLookInGroups, findKeywordLookInFunctions, findKeywordLookInParameters, findKeywordLookInTranslations, findOrderOption, findOrderOptionMatch);
        }

        protected override void OnBackgroundWorkerPreCompleted(Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs e)
        {
            if (e.Result is ModuleListFilterByKeywordReaderResult result)
            {
                ModuleList = result.ModuleList;
                _isSetModuleList = true;
            }
            base.OnBackgroundWorkerPreCompleted(e);
        }
    }
}
