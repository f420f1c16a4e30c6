/*
 * Immutable bundle of everything one keyword filter run needs, handed to the multi-file reader
 * base as its argument. The first group holds the chassis folder and the lookup lists used to
 * interpret module files. The second group holds the find settings: the target, the keyword and
 * how it must match, which areas (groups, functions, parameters, translations) to search, and an
 * order option with its own match mode. All values are set once in the constructor and are only
 * exposed for reading afterwards.
 */
using ElveBex.Classes.FileReaders;
using ElveBex.Classes.Keywords;
using ElveBex.Classes.Modules;
using ElveBex.Classes.Options;
using ElveBex.Classes.Translations;
using ElveBex.Components.Find.Enumerations;

namespace ElveBex.Classes.FilterModules
{
    public class ModuleListFilterByKeywordReaderArgument : MultiBinaryFileReaderArgument
    {
        public string ChassisFolderPath { get; }
        public ModuleList ModuleList { get;}
        public KeywordList FunctionKeywords { get; }
        public KeywordList ParameterKeywords { get; }
        public TranslationList Translations { get; }
        public KeywordList OptionKeywords { get; }
        public OptionFunctionList OptionList { get; }

        public FindTargets FindTarget { get; }
        public string FindKeyword { get; }
        public FindKeywordMatches FindKeywordMatch { get; }
        public bool FindKeywordLookInGroups { get; }
        public bool FindKeywordLookInFunctions { get; }
        public bool FindKeywordLookInParameters { get; }
        public bool FindKeywordLookInTranslations { get; }
        public string FindOrderOption { get; }
        public FindOrderOptionMatches FindOrderOptionMatch { get; }

        /// <summary>
        /// Stores each parameter exactly as given with no checks, so the lists remain the caller's
        /// objects and null values pass through unchanged.
        /// </summary>
        public ModuleListFilterByKeywordReaderArgument(string chassisFolderPath, ModuleList moduleList, KeywordList functionKeywords, KeywordList parameterKeywords, TranslationList translations, KeywordList optionKeywords, OptionFunctionList optionList, FindTargets findTarget, string findKeyword, FindKeywordMatches findKeywordMatch, bool findKeywordLookInGroups, bool findKeywordLookInFunctions, bool findKeywordLookInParameters, bool findKeywordLookInTranslations, string findOrderOption, FindOrderOptionMatches findOrderOptionMatch)
        {
            ChassisFolderPath = chassisFolderPath;
            ModuleList = moduleList;
            Translations = translations;
            FunctionKeywords = functionKeywords;
            ParameterKeywords = parameterKeywords;
            OptionKeywords = optionKeywords;
            OptionList = optionList;

            FindTarget = findTarget;
            FindKeyword = findKeyword;
            FindKeywordMatch = findKeywordMatch;
            FindKeywordLookInGroups = findKeywordLookInGroups;
            FindKeywordLookInFunctions = findKeywordLookInFunctions;
            FindKeywordLookInParameters = findKeywordLookInParameters;
            FindKeywordLookInTranslations = findKeywordLookInTranslations;
            FindOrderOption = findOrderOption;
            FindOrderOptionMatch = findOrderOptionMatch;
        }
    }
}
