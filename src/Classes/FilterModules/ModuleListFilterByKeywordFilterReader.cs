/*
 * Filters a module list down to the modules whose binary DATEN file contains a match for a keyword
 * or order-option search. GetFilePaths builds one path per module-list entry, and ReadBytes reads
 * the file at the same index byte by byte, gathering bytes into DatenBuffer records. The leading
 * records build the field definitions, and each later record is decoded into a typed field that is
 * tested against the search. The first matching field ends the scan and adds that module's name
 * and coding index to the result list. Order-option searches carry state between records, because
 * a PSW field is checked against the option entry of the most recent FSW field.
 */
using System;
using System.IO;

using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Daten;
using ElveBex.Classes.Daten.Definitions;
using ElveBex.Classes.Daten.Fields;
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.FileReaders;
using ElveBex.Classes.FileWriters;
using ElveBex.Classes.Keywords;
using ElveBex.Classes.Modules;
using ElveBex.Classes.Options;
using ElveBex.Classes.StringWriters.Helpers;
using ElveBex.Classes.Translations;
using ElveBex.Components.Find.Enumerations;
using ElveBex.Components.Find.Helpers;
using ElveBex.Components.Log;

namespace ElveBex.Classes.FilterModules
{
    public class ModuleListFilterByKeywordFilterReader : MultiBinaryFileReader
    {
        /// <summary>
        /// The result type created here is cast back to ModuleListFilterByKeywordReaderResult in
        /// ReadBytes and OnBackgroundWorkerPreCompleted, so changing one means changing the others.
        /// </summary>
        protected override MultiFileReaderResult Result()
        {
            return new ModuleListFilterByKeywordReaderResult();
        }

        /// <summary>
        /// Bundles all search settings into one argument object for the base worker, so every file
        /// read in ReadBytes sees the same settings.
        /// </summary>
        public void RunWorker(string chassisFolderPath, ModuleList moduleList, KeywordList functionKeywordList, KeywordList parameterKeywordList, TranslationList translationList, KeywordList optionKeywords, OptionFunctionList optionList, FindTargets findTarget, string findKeyword, FindKeywordMatches findKeywordMatch, bool findKeywordLookInGroups, bool findKeywordLookInFunctions, bool findKeywordLookInParameters, bool findKeywordLookInTranslations, string findOrderOption, FindOrderOptionMatches findOrderOptionMatch)
        {
            RunWorker(new ModuleListFilterByKeywordReaderArgument(chassisFolderPath, moduleList, functionKeywordList, parameterKeywordList, translationList, optionKeywords, optionList, findTarget, findKeyword, findKeywordMatch, findKeywordLookInGroups, findKeywordLookInFunctions, findKeywordLookInParameters, findKeywordLookInTranslations, findOrderOption, findOrderOptionMatch));
        }

        protected override string[] GetFilePaths(MultiFileReaderArgument argument)
        {
            // Builds one path per module-list entry, in list order, because ReadBytes uses its
            // index to fetch the ModuleList item it adds on a match; an empty module list gives an
            // empty array.
            var filePaths = new string[((ModuleListFilterByKeywordReaderArgument) argument).ModuleList.Count];
            for (var i = 0; i < filePaths.Length; i++) {
                // The folder and the entry's string form are joined with no separator, so
                // ChassisFolderPath has to end with one: a folder of D:\Daten\ and an entry
                // printing as A.BIN give D:\Daten\A.BIN.
                filePaths[i] = string.Format("{0}{1}", ((ModuleListFilterByKeywordReaderArgument) argument).ChassisFolderPath, ((ModuleListFilterByKeywordReaderArgument) argument).ModuleList[i]);
            }

            return filePaths;
        }

        protected override bool ReadBytes(int index, string filepath, Stream stream, MultiFileReaderArgument argument, MultiFileReaderResult result)
        {
            // Set only by a matching field, just before the loop is left with break; it decides
            // whether this module is added at the end.
            var isMatch = false;
            // Files start with definition records, so the first complete records go to
            // DatenDefinitionBuilder until it reports that no more are expected.
            var expectingDefinition = true;
            int read;
            DatenBuffer buffer = null;
            var definitions = new DatenDefinitions();
            var functionKeywordList = ((ModuleListFilterByKeywordReaderArgument) argument).FunctionKeywords;
            var parameterKeywordList = ((ModuleListFilterByKeywordReaderArgument) argument).ParameterKeywords;
            var translationList = ((ModuleListFilterByKeywordReaderArgument) argument).Translations;
            var optionKeywordList = ((ModuleListFilterByKeywordReaderArgument) argument).OptionKeywords;
            var optionList = ((ModuleListFilterByKeywordReaderArgument) argument).OptionList;
            // Holds the option entry of the latest FSW field seen in an order-option search; later
            // PSW fields read their options from it, and it stays null when no option list was
            // given.
            OptionFunctionListItem optionFunctionListItem = null;
            var findTarget = ((ModuleListFilterByKeywordReaderArgument) argument).FindTarget;
            var findKeyword = ((ModuleListFilterByKeywordReaderArgument) argument).FindKeyword;
            var findKeywordMatch = ((ModuleListFilterByKeywordReaderArgument) argument).FindKeywordMatch;
            var findKeywordLookInGroups = ((ModuleListFilterByKeywordReaderArgument) argument).FindKeywordLookInGroups;
            var findKeywordLookInFunctions = ((ModuleListFilterByKeywordReaderArgument) argument).FindKeywordLookInFunctions;
            var findKeywordLookInParameters = ((ModuleListFilterByKeywordReaderArgument) argument).FindKeywordLookInParameters;
            var findKeywordLookInTranslations = ((ModuleListFilterByKeywordReaderArgument) argument).FindKeywordLookInTranslations;
            var findOrderOption = ((ModuleListFilterByKeywordReaderArgument) argument).FindOrderOption;
            var findOrderOptionMatch = ((ModuleListFilterByKeywordReaderArgument) argument).FindOrderOptionMatch;
            while ((read = stream.ReadByte()) > -1) {
                // Cancellation returns true right away, which skips the syntax check below and
                // adds nothing to the result; a completed scan returns false.
                if (CancellationPending) {
                    return true;
                }

                // A null buffer means the previous record was consumed, so this byte starts the
                // next record.
                if (buffer == null) { // Bootstrapping...
                    buffer = new DatenBuffer((byte) read);
                    continue; // While loop
                }

                // Read keeps collecting bytes and returns false until the record is complete; only
                // complete records are processed below.
                if (!buffer.Read((byte) read)) {
                    continue; // While loop
                }

                if (expectingDefinition) {
                    // BuildDefinition adds to definitions and returns whether more definition
                    // records follow; once it returns false, every later record is decoded as data
                    // using these definitions.
                    expectingDefinition = DatenDefinitionBuilder.BuildDefinition(buffer.Bytes, definitions); // The first part should contain definitions

                    // Dropping the buffer makes the next byte bootstrap a new record; every branch
                    // that keeps scanning does the same.
                    buffer = null; // Reset DatenBuffer
                    continue; // While loop
                }

                // The second part should contain data

                DatenField datenField = DatenFieldBuilder.BuildField(buffer.Bytes, definitions); // Casting the correct field, not the base class

                // Direct assignment fields only count for keyword searches that look in function
                // names or their translations.
                if (datenField is PARZUWEISUNG_DIR_LLWWBBAB) {
                    if (findTarget != FindTargets.Keyword || (!findKeywordLookInFunctions && !findKeywordLookInTranslations)) {
                        buffer = null; // Reset DatenBuffer
                        continue; // While loop
                    }

                    var field = (PARZUWEISUNG_DIR_LLWWBBAB) datenField;

                    // An empty keyword is treated as an unknown function id and aborts the whole
                    // file with an exception rather than skipping the field.
                    var functionKeyword = functionKeywordList[field.Function];
                    if (functionKeyword == string.Empty) {
                        throw new Exception("Unknown function keyword (" + Identifier.ToString(field.Function) + ").");
                    }

                    // The function name itself is tested before its translation, and either match
                    // ends the scan.
                    if (findKeywordLookInFunctions && IsMatch(findKeywordMatch, findKeyword, functionKeyword)) {
                        isMatch = true;
                        break; // While loop
                    }

                    // The text that Translation.ToString returns for the keyword is matched with
                    // the same rule; a miss moves on to the next record.
                    if (!findKeywordLookInTranslations || !IsMatch(findKeywordMatch, findKeyword, Translation.ToString(translationList, functionKeyword, ListWriter.KeywordListTypes.None))) {
                        buffer = null; // Reset DatenBuffer
                        continue; // While loop
                    }

                    isMatch = true;
                    break; // While loop
                }

                // FSW fields serve both search targets: keyword searches test the function name
                // and its translation, and order-option searches only record the function for the
                // PSW fields that follow.
                if (datenField is PARZUWEISUNG_FSW_LLWWBBBB) {
                    if (findTarget == FindTargets.Keyword && (findKeywordLookInFunctions || findKeywordLookInTranslations)) {
                        var field = (PARZUWEISUNG_FSW_LLWWBBBB) datenField;

                        var functionKeyword = functionKeywordList[field.Function];
                        if (functionKeyword == string.Empty) {
                            throw new Exception("Unknown function keyword (" + Identifier.ToString(field.Function) + ").");
                        }

                        if (findKeywordLookInFunctions && IsMatch(findKeywordMatch, findKeyword, functionKeyword)) {
                            isMatch = true;
                            break; // While loop
                        }

                        if (!findKeywordLookInTranslations || !IsMatch(findKeywordMatch, findKeyword, Translation.ToString(translationList, functionKeyword, ListWriter.KeywordListTypes.None))) {
                            buffer = null; // Reset DatenBuffer
                            continue; // While loop
                        }

                        isMatch = true;
                        break; // While loop
                    }

                    if (findTarget == FindTargets.OrderOption) {
                        var field = (PARZUWEISUNG_FSW_LLWWBBBB) datenField;

                        // Here the keyword is looked up only so that an unknown function id
                        // throws, as it does in the keyword branch.
                        var functionKeyword = functionKeywordList[field.Function];
                        if (functionKeyword == string.Empty) {
                            throw new Exception("Unknown function keyword (" + Identifier.ToString(field.Function) + ").");
                        }

                        // The option entry found here replaces the previous one and is used by
                        // every following PSW field until the next FSW field.
                        if (optionList != null) {
                            optionFunctionListItem = optionList[field.Function];
                        }
                    }

                    buffer = null; // Reset DatenBuffer
                    continue; // While loop
                }

                if (datenField is PARZUWEISUNG_PSW1_WB) {
                    // In keyword searches, PSW fields are tested by parameter name and by that
                    // name's translation.
                    if (findTarget == FindTargets.Keyword && (findKeywordLookInParameters || findKeywordLookInTranslations)) {
                        var field = (PARZUWEISUNG_PSW1_WB) datenField;

                        var parameterKeyword = parameterKeywordList[field.Parameter];
                        if (parameterKeyword == string.Empty) {
                            throw new Exception("Unknown parameter keyword (" + Identifier.ToString(field.Parameter) + ").");
                        }

                        if (findKeywordLookInParameters && IsMatch(findKeywordMatch, findKeyword, parameterKeyword)) {
                            isMatch = true;
                            break; // While loop
                        }

                        if (!findKeywordLookInTranslations || !IsMatch(findKeywordMatch, findKeyword, Translation.ToString(translationList, parameterKeyword, ListWriter.KeywordListTypes.None))) {
                            buffer = null; // Reset DatenBuffer
                            continue; // While loop
                        }

                        isMatch = true;
                        break; // While loop
                    }

                    if (findTarget == FindTargets.OrderOption) {
                        var field = (PARZUWEISUNG_PSW1_WB) datenField;

                        var parameterKeyword = parameterKeywordList[field.Parameter];
                        if (parameterKeyword == string.Empty) {
                            throw new Exception("Unknown parameter keyword (" + Identifier.ToString(field.Parameter) + ").");
                        }

                        // Compares the option text of this parameter under the latest FSW function
                        // with the order option; with no function entry, no parameter entry or no
                        // options, GetOptions returns an empty string, and that empty string is
                        // what gets compared.
                        if (!IsMatch(findOrderOptionMatch, findOrderOption, GetOptions(optionFunctionListItem, field.Parameter, optionKeywordList))) {
                            buffer = null; // Reset DatenBuffer
                            continue; // While loop
                        }

                        isMatch = true;
                        break; // While loop
                    }

                    // In other targets, or when a keyword search skips both parameters and
                    // translations, the PSW field is ignored.
                    buffer = null; // Reset DatenBuffer
                    continue; // While loop
                }

                // The three data-block types are tested by their Description text: directly when
                // groups are searched, and through its translation when translations are.
                if (datenField is CODIERDATENBLOCK_LLWS) {
                    if (findTarget != FindTargets.Keyword || (!findKeywordLookInGroups && !findKeywordLookInTranslations)) {
                        buffer = null; // Reset DatenBuffer
                        continue; // While loop
                    }

                    var field = (CODIERDATENBLOCK_LLWS) datenField;

                    if (findKeywordLookInGroups && IsMatch(findKeywordMatch, findKeyword, field.Description)) {
                        isMatch = true;
                        break; // While loop
                    }

                    if (!findKeywordLookInTranslations || !IsMatch(findKeywordMatch, findKeyword, Translation.ToString(translationList, field.Description, ListWriter.KeywordListTypes.None))) {
                        buffer = null; // Reset DatenBuffer
                        continue; // While loop
                    }

                    isMatch = true;
                    break; // While loop
                }

                if (datenField is HERSTELLERDATENBLOCK_LLWS) {
                    if (findTarget != FindTargets.Keyword || (!findKeywordLookInGroups && !findKeywordLookInTranslations)) {
                        buffer = null; // Reset DatenBuffer
                        continue; // While loop
                    }

                    var field = (HERSTELLERDATENBLOCK_LLWS) datenField;

                    if (findKeywordLookInGroups && IsMatch(findKeywordMatch, findKeyword, field.Description)) {
                        isMatch = true;
                        break; // While loop
                    }

                    if (!findKeywordLookInTranslations || !IsMatch(findKeywordMatch, findKeyword, Translation.ToString(translationList, field.Description, ListWriter.KeywordListTypes.None))) {
                        buffer = null; // Reset DatenBuffer
                        continue; // While loop
                    }

                    isMatch = true;
                    break; // While loop
                }

                // This block tests both conditions directly and falls through to the shared buffer
                // reset below when neither matches.
                if (datenField is RESERVIERTDATENBLOCK_LLWS) {
                    if (findTarget != FindTargets.Keyword || (!findKeywordLookInGroups && !findKeywordLookInTranslations)) {
                        buffer = null; // Reset DatenBuffer
                        continue; // While loop
                    }

                    var field = (RESERVIERTDATENBLOCK_LLWS) datenField;

                    if (findKeywordLookInGroups && IsMatch(findKeywordMatch, findKeyword, field.Description)) {
                        isMatch = true;
                        break; // While loop
                    }

                    if (findKeywordLookInTranslations && IsMatch(findKeywordMatch, findKeyword, Translation.ToString(translationList, field.Description, ListWriter.KeywordListTypes.None))) {
                        isMatch = true;
                        break; // While loop
                    }
                }

                // Fields of any type not handled above reach this reset, as does a reserved block
                // without a match.
                buffer = null; // Reset DatenBuffer
            }

            // Rejects an empty stream, a stream that ends while still in the definition part, and
            // a stream with no definitions at all; a match can only occur in the data part, so a
            // matched file always passes the first test.
            if (expectingDefinition || definitions.Count == 0) {
                throw new Exception("Invalid syntax. Not a valid DATEN file.");
            }

            // Relies on index matching the position that GetFilePaths gave this file's path in
            // ModuleList.
            if (isMatch) {
                var moduleListItem = ((ModuleListFilterByKeywordReaderArgument) argument).ModuleList[index];
                ((ModuleListFilterByKeywordReaderResult) result).ModuleList.Add(moduleListItem.ModuleName, moduleListItem.CodingIndex);
            }

            return false;
        }

        /// <summary>
        /// The candidate text goes first and the search term second in the call to
        /// FindKeyword.IsMatch, the reverse of this helper's parameter order.
        /// </summary>
        private static bool IsMatch(FindKeywordMatches findKeywordMatch, string searchItem, string keyword)
        {
            return FindKeyword.IsMatch(keyword, searchItem, findKeywordMatch);
        }

        private static bool IsMatch(FindOrderOptionMatches findOrderOptionMatch, string searchItem, string orderOption)
        {
            return FindOrderOption.IsMatch(orderOption, searchItem, findOrderOptionMatch);
        }

        /// <summary>
        /// Each link may be missing: a null function entry, a null parameter entry or a null
        /// Options array all yield an empty string; otherwise the options are rendered as text with
        /// optionKeywords.
        /// </summary>
        private static string GetOptions(OptionFunctionListItem optionFunctionListItem, ushort parameter, KeywordList optionKeywords)
        {
            var optionParameterListItem = optionFunctionListItem?.ParameterList[parameter];
            return optionParameterListItem?.Options == null
                ? string.Empty
                : OptionArray.ToString(optionParameterListItem.Options, optionKeywords);
        }

        /// <summary>
        /// Nothing is left to combine after all files, because ReadBytes already adds each matching
        /// module to the result.
        /// </summary>
        protected override void AfterReadAll(MultiFileReaderArgument argument, MultiFileReaderResult result)
        { }

        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            var moduleListFilterByKeywordFileReaderResult = e.Result as ModuleListFilterByKeywordReaderResult;

            if (moduleListFilterByKeywordFileReaderResult != null) {
                // Only a non-empty result is logged; a missing result or no matches writes
                // nothing, and the base handler runs in every case.
                if (moduleListFilterByKeywordFileReaderResult.ModuleList.Count > 0) {
                    LogAppendLine("Filtered " + Common.Plural(moduleListFilterByKeywordFileReaderResult.ModuleList.Count, "module") + " by keyword.", LogSeverity.Info);
                }
            }

            base.OnBackgroundWorkerPreCompleted(e);
        }
    }
}
