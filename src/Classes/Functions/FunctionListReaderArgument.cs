/*
 * Bundles what a function-list read needs: the chassis, module and coding index that locate the
 * binary file, plus the keyword, translation and option lists used to interpret its contents.
 */
namespace ElveBex.Classes.Functions
{
    using System.IO;
    using FileReaders;
    using Keywords;
    using Options;
    using Translations;

    public class FunctionListReaderArgument : BinaryFileReaderArgument
    {
        public string ChassisName { get; }

        public string ModuleName { get; }

        public int ModuleCodingIndex { get; }

        public KeywordList FunctionKeywords { get; }

        public KeywordList ParameterKeywords { get; }

        public TranslationList Translations { get; }

        public KeywordList OptionKeywords { get; }

        public OptionFunctionList OptionList { get; }

        /// <summary>
        /// The file path is the folder path followed by the chassis folder and a file named after
        /// the module with ".C" and the coding index as at least two uppercase hex digits; for
        /// example, chassis A, module B and index 10 give "A/B.C0A". The folder path is
        /// concatenated as is, so it must already end with a separator.
        /// </summary>
        public FunctionListReaderArgument(string zendavoExpertDatenFolderPath, string chassisName, string moduleName, int moduleCodingIndex, KeywordList functionKeywords, KeywordList parameterKeywords, TranslationList translations, KeywordList optionKeywords, OptionFunctionList optionList)
            : base(zendavoExpertDatenFolderPath + $"{chassisName}{Path.DirectorySeparatorChar}{moduleName}.C{moduleCodingIndex:X2}")
        {
            ChassisName = chassisName;
            ModuleName = moduleName;
            ModuleCodingIndex = moduleCodingIndex;

            Translations = translations;

            FunctionKeywords = functionKeywords;
            ParameterKeywords = parameterKeywords;
            OptionKeywords = optionKeywords;
            OptionList = optionList;
        }
    }
}
