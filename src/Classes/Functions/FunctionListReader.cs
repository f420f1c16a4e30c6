/*
 * Reads a module's data file on a background worker and turns its records into a FunctionList. The
 * stream is split into records through DatenBuffer. Leading records build DatenDefinitions, and
 * every later record is decoded against them into a field. Each field type adds a list item,
 * attaches a parameter or fill node to the last item, or sets a module-wide value. This means
 * parameter and continuation records depend on the order of the records before them. Keyword
 * lists, translations and option lists come in through FunctionListReaderArgument. When the worker
 * completes, a summary of the loaded items is logged.
 */
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Daten;
using ElveBex.Classes.Daten.Definitions;
using ElveBex.Classes.Daten.Fields;
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.FileReaders;
using ElveBex.Classes.FileWriters;
using ElveBex.Classes.Functions.Helpers;
using ElveBex.Classes.Functions.PropertyArrays;
using ElveBex.Classes.Keywords;
using ElveBex.Classes.Options;
using ElveBex.Classes.StringWriters.Helpers;
using ElveBex.Classes.Translations;
using ElveBex.Components.Log;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Byte = System.Byte;
using String = System.String;

namespace ElveBex.Classes.Functions
{
    public class FunctionListReader : BinaryFileReader
    {
        /// <summary>
        /// Supplies the FunctionListReaderResult type that ReadBytes casts its result argument to.
        /// </summary>
        protected override FileReaderResult Result()
        {
            return new FunctionListReaderResult();
        }

        /// <summary>
        /// Packs all inputs into one FunctionListReaderArgument, which ReadBytes and the completion
        /// handler cast back to read them.
        /// </summary>
        public void RunWorker(string zendavoExpertDatenFolderPath, string chassisName, string moduleName, int moduleCodingIndex, KeywordList functionKeywordList, KeywordList parameterKeywordList, TranslationList translationList, KeywordList optionKeywords, OptionFunctionList optionList)
        {
            this.RunWorker(new FunctionListReaderArgument(zendavoExpertDatenFolderPath, chassisName, moduleName, moduleCodingIndex, functionKeywordList, parameterKeywordList, translationList, optionKeywords, optionList));
        }

        /// <summary>
        /// Returns true only when cancellation stops the read, and in that case leaves the result
        /// unset. Otherwise it returns false, with the finished list stored in the result. A
        /// malformed record throws and ends the read without a result.
        /// </summary>
        protected override Boolean ReadBytes(Stream stream, FileReaderArgument argument, FileReaderResult result)
        {
            // Stays true while records are still being read as definitions. Field records are only
            // decoded once this turns false.
            var isFirst = true;
            var chassisName = ((FunctionListReaderArgument)argument).ChassisName;
            var moduleName = ((FunctionListReaderArgument)argument).ModuleName;
            var moduleCodingIndex = ((FunctionListReaderArgument)argument).ModuleCodingIndex;
            // Null between records, so the next byte starts a new DatenBuffer.
            DatenBuffer buffer = null;
            var definitions = new DatenDefinitions();
            var functionList = new FunctionList(chassisName, moduleName, moduleCodingIndex);
            var functionKeywords = ((FunctionListReaderArgument)argument).FunctionKeywords;
            var parameterKeywords = ((FunctionListReaderArgument)argument).ParameterKeywords;
            var translations = ((FunctionListReaderArgument)argument).Translations;
            var translationShortList = new TranslationShortList();
            var optionKeywords = ((FunctionListReaderArgument)argument).OptionKeywords;
            var optionList = ((FunctionListReaderArgument)argument).OptionList;
            // Option entry of the latest function record. Each parameter record after it reuses
            // this entry until the next function record; without an option list it stays null.
            OptionFunctionListItem optionFunctionItem = null;
            int streamByte;

            // Bytes are read one at a time. A record cut off by the end of the stream stays in the
            // buffer and is dropped.
            while ((streamByte = stream.ReadByte()) > -1)
            {
                // Checked once per byte, so a cancelled read stops mid-record and the partly built
                // list is discarded.
                if (CancellationPending)
                    return true;

                if (buffer == null)
                {
                    // The first byte of a record seeds the buffer. Read takes the following bytes
                    // and returns true once buffer.Bytes holds the whole record.
                    buffer = new DatenBuffer((byte)streamByte);
                }
                else if (buffer.Read((byte)streamByte))
                {
                    if (isFirst)
                    {
                        // The record that makes BuildDefinition return false is used up here and
                        // is not decoded as a field; only the records after it reach BuildField.
                        isFirst = DatenDefinitionBuilder.BuildDefinition(buffer.Bytes, definitions);
                    }
                    else
                    {
                        // Field types not matched below, including a null field, are skipped
                        // without error.
                        var field = DatenFieldBuilder.BuildField(buffer.Bytes, definitions);

                        if (field is ElveBex.Classes.Daten.Fields.PARZUWEISUNG_DIR_LLWWBBAB)
                        {
                            var actual = (ElveBex.Classes.Daten.Fields.PARZUWEISUNG_DIR_LLWWBBAB)field;
                            var keyword = functionKeywords[actual.Function];

                            // An empty keyword is taken as an unknown identifier and aborts the
                            // whole read.
                            if (keyword == String.Empty)
                                throw new Exception("Unknown function keyword (" + Identifier.ToString(actual.Function) + ").");

                            // Registers the property's range and mask in the list's
                            // PropertyArrayList; the index it returns is stored on the item.
                            var arrayIndex = functionList.PropertyArrayList.Add(keyword, actual.Block, actual.Address, actual.Mask, actual.Length);
                            var translation = Translation.ToString(translations, keyword, ListWriter.KeywordListTypes.Fsw);
                            var functionListItemProperty = new FunctionListItemProperty(actual.Block, actual.Address, actual.Length, actual.Function, keyword, translation, actual.Mask, actual.Operation, actual.Unit, arrayIndex);

                            // The static type here is FunctionListItemProperty, so this calls
                            // List.Add and runs no multi-word check.
                            functionList.Add(functionListItemProperty);
                        }
                        else if (field is ElveBex.Classes.Daten.Fields.PARZUWEISUNG_FSW_LLWWBBBB)
                        {
                            var actual = (ElveBex.Classes.Daten.Fields.PARZUWEISUNG_FSW_LLWWBBBB)field;
                            var keyword = functionKeywords[actual.Function];

                            if (keyword == String.Empty)
                                throw new Exception("Unknown function keyword (" + Identifier.ToString(actual.Function) + ").");

                            var translation = Translation.ToString(translations, keyword, ListWriter.KeywordListTypes.Fsw);
                            var functionItem = new FunctionListItemFunction(actual.Block, actual.Address, actual.Length, actual.Function, keyword, translation, actual.Mask);

                            // Calls FunctionList.Add(FunctionListItemFunction), which flags a
                            // repeated function identifier as multi-word.
                            functionList.Add(functionItem);

                            if (optionList != null)
                                optionFunctionItem = optionList[actual.Function];
                        }
                        else if (field is ElveBex.Classes.Daten.Fields.PARZUWEISUNG_PSW1_WB)
                        {
                            var actual = (ElveBex.Classes.Daten.Fields.PARZUWEISUNG_PSW1_WB)field;
                            var keyword = parameterKeywords[actual.Parameter];

                            if (keyword == String.Empty)
                                throw new Exception("Unknown parameter keyword (" + Identifier.ToString(actual.Parameter) + ").");

                            // A parameter belongs to the last item in the list, which must be a
                            // function. After a property, an unoccupied block or a group, or
                            // before any item, the file is rejected.
                            if (functionList.LastOrDefault() is FunctionListItemFunction functionItem)
                            {
                                // The value text is computed from the module identity, the owning
                                // function's keyword and mask, and the raw parameter bytes.
                                var value = Formulas.Formulas.ToString(chassisName, moduleName, moduleCodingIndex, functionItem.Keyword, functionItem.Mask, actual.Values);
                                var translation = Translation.ToString(translationShortList, translations, keyword, ListWriter.KeywordListTypes.Psw);
                                var options = GetOptions(optionFunctionItem, actual.Parameter, optionKeywords);
                                // True whenever option keywords were supplied at all, not only
                                // when this parameter has options.
                                var hasOptions = optionKeywords != null;
                                var parameterItem = new ParameterListItemParameter(actual.Parameter, keyword, translation, actual.Values, value, options, hasOptions);

                                // The parameter is added before the checks, so it is the newest
                                // node when IsUnique runs. It counts as erroneous when its byte
                                // count differs from the function's Length; a continuation record
                                // re-checks this.
                                functionItem.Nodes.Add(parameterItem);
                                parameterItem.SetIsErroneous(parameterItem.Data.Length != functionItem.Length);
                                parameterItem.SetDuplicate(!FunctionListReader.IsUnique(parameterItem.Keyword, parameterItem.Data, functionItem));
                            }
                            else
                                throw new Exception("Invalid syntax. Not a valid DATEN file.");
                        }
                        else if (field is ElveBex.Classes.Daten.Fields.PARZUWEISUNG_PSW2_B)
                        {
                            var actual = (ElveBex.Classes.Daten.Fields.PARZUWEISUNG_PSW2_B)field;

                            // A continuation record extends the last parameter of the last
                            // function. Without such a parameter the file is rejected.
                            if (functionList.LastOrDefault() is FunctionListItemFunction functionItem && functionItem.Nodes.Count > 0)
                            {
                                if (functionItem.Nodes[functionItem.Nodes.Count - 1] is ParameterListItemParameter parameter)
                                {
                                    // Example: a 2-byte parameter plus 2 continuation bytes gives
                                    // 4 bytes. Against a function Length of 4 it is then no longer
                                    // erroneous. Data is replaced with a new array, and the
                                    // tooltip, erroneous flag and duplicate check are redone for
                                    // the longer data.
                                    var data = new Byte[parameter.Data.Length + actual.Values.Length];

                                    parameter.Data.CopyTo(data, 0);
                                    actual.Values.CopyTo(data, parameter.Data.Length);
                                    parameter.Data = data;
                                    parameter.SetToolTipText(optionKeywords != null);
                                    parameter.SetIsErroneous(parameter.Data.Length != functionItem.Length);
                                    parameter.SetDuplicate(!FunctionListReader.IsUnique(parameter.Keyword, parameter.Data, functionItem));
                                }
                                else
                                    throw new Exception("Invalid syntax. Not a valid DATEN file.");
                            }
                            else
                                throw new Exception("Invalid syntax. Not a valid DATEN file.");
                        }
                        else if (field is ElveBex.Classes.Daten.Fields.UNBELEGT1_LLWBB)
                        {
                            var actual = (ElveBex.Classes.Daten.Fields.UNBELEGT1_LLWBB)field;
                            var functionItem = new FunctionListItemUnoccupied(actual.Block, actual.Address, actual.Length, actual.Mask);

                            functionList.Add(functionItem);
                        }
                        else if (field is ElveBex.Classes.Daten.Fields.UNBELEGT2_B)
                        {
                            var actual = (ElveBex.Classes.Daten.Fields.UNBELEGT2_B)field;

                            // Fill values only apply directly after an unoccupied block. Anywhere
                            // else the record is ignored, whereas a stray parameter record throws.
                            if (functionList.LastOrDefault() is FunctionListItemUnoccupied functionItem)
                            {
                                Byte[] data;
                                
                                // A shorter pattern is repeated to the block length. Example:
                                // Length 6 with values FF 00 runs i = 2, 1, 0 and gives FF 00 FF
                                // 00 FF 00. With Length 5, 5 / 2 = 2 copies fill four bytes, and
                                // the fifth stays 0.
                                if (actual.Values.Length != functionItem.Length)
                                {
                                    data = new Byte[functionItem.Length];

                                    for (var i = functionItem.Length / actual.Values.Length; i-- > 0;)
                                        for (var j = 0; j < actual.Values.Length; j++)
                                            data[i * actual.Values.Length + j] = actual.Values[j];
                                }
                                else
                                    data = actual.Values;

                                var parameterItem = new ParameterListItemUnoccupied(data);

                                functionItem.Nodes.Add(parameterItem);
                            }
                        }
                        else if (field is ElveBex.Classes.Daten.Fields.CODIERDATENBLOCK_LLWS)
                        {
                            var actual = (ElveBex.Classes.Daten.Fields.CODIERDATENBLOCK_LLWS)field;
                            // The three group records use their description as keyword and
                            // translate it with KeywordListTypes.None; they have no identifier of
                            // their own.
                            var translation = Translation.ToString(translations, actual.Description, ListWriter.KeywordListTypes.None);
                            var groupItem = new FunctionListItemCodingDataGroup(actual.Block, actual.Address, actual.Length, actual.Description, translation);

                            functionList.Add(groupItem);
                        }
                        else if (field is ElveBex.Classes.Daten.Fields.HERSTELLERDATENBLOCK_LLWS)
                        {
                            var actual = (ElveBex.Classes.Daten.Fields.HERSTELLERDATENBLOCK_LLWS)field;
                            var translation = Translation.ToString(translations, actual.Description, ListWriter.KeywordListTypes.None);
                            var groupItem = new FunctionListItemManufacturerDataGroup(actual.Block, actual.Address, actual.Length, actual.Description, translation);

                            functionList.Add(groupItem);
                        }
                        else if (field is ElveBex.Classes.Daten.Fields.RESERVIERTDATENBLOCK_LLWS)
                        {
                            var actual = (ElveBex.Classes.Daten.Fields.RESERVIERTDATENBLOCK_LLWS)field;
                            var translation = Translation.ToString(translations, actual.Description, ListWriter.KeywordListTypes.None);
                            var groupItem = new FunctionListItemReservedDataGroup(actual.Block, actual.Address, actual.Length, actual.Description, translation);

                            functionList.Add(groupItem);
                        }
                        else if (field is ElveBex.Classes.Daten.Fields.SGID_CODIERINDEX_BB)
                        {
                            var actual = (ElveBex.Classes.Daten.Fields.SGID_CODIERINDEX_BB)field;
                            
                            // The first value comes first, followed by the rest. A later record of
                            // the same type replaces the array, and the two version records below
                            // follow the same layout.
                            functionList.CodingIndices = new Byte[1 + actual.Values.Length];
                            functionList.CodingIndices[0] = actual.Value;
                            actual.Values.CopyTo(functionList.CodingIndices, 1);                            
                        }
                        else if (field is ElveBex.Classes.Daten.Fields.SGID_HARDWARENUMMER_SS)
                        {
                            var actual = (ElveBex.Classes.Daten.Fields.SGID_HARDWARENUMMER_SS)field;

                            functionList.HardwareVersions = new String[1 + actual.Values.Length];
                            functionList.HardwareVersions[0] = actual.Value;
                            actual.Values.CopyTo(functionList.HardwareVersions, 1);
                        }
                        else if (field is ElveBex.Classes.Daten.Fields.SGID_SWNUMMER_SS)
                        {
                            var actual = (ElveBex.Classes.Daten.Fields.SGID_SWNUMMER_SS)field;

                            functionList.SoftwareVersions = new String[1 + actual.Values.Length];
                            functionList.SoftwareVersions[0] = actual.Value;
                            actual.Values.CopyTo(functionList.SoftwareVersions, 1);
                        }
                        else if (field is ElveBex.Classes.Daten.Fields.SPEICHERORG_SS)
                        {
                            var actual = (ElveBex.Classes.Daten.Fields.SPEICHERORG_SS)field;

                            // Only the listed strings are accepted; any other structure or type
                            // aborts the whole read.
                            switch (actual.Structure)
                            {
                                case "BYTE":
                                    functionList.MemoryStructure = FunctionList.MemoryStructures.BYTE;
                                    break;
                                case "WORDMSB":
                                    functionList.MemoryStructure = FunctionList.MemoryStructures.WORDMSB;
                                    break;
                                case "WORDLSB":
                                    functionList.MemoryStructure = FunctionList.MemoryStructures.WORDLSB;
                                    break;
                                default:
                                    throw new Exception("Unsupported memory structure " + "\"" + actual.Structure + "\"" + ".");
                            }

                            switch (actual.Type)
                            {
                                case "FREI":
                                    functionList.MemoryType = FunctionList.MemoryTypes.FREI;
                                    break;
                                case "BLOCK":
                                    functionList.MemoryType = FunctionList.MemoryTypes.BLOCK;
                                    break;
                                default:
                                    throw new Exception("Unsupported memory type " + "\"" + actual.Type + "\"" + ".");
                            }
                        }
                        else if (field is ElveBex.Classes.Daten.Fields.ANLIEFERZUSTAND_B)
                        {
                            var actual = (ElveBex.Classes.Daten.Fields.ANLIEFERZUSTAND_B)field;
                            
                            functionList.DeliveryState = actual.Values;
                        }
                    }

                    // Reset after every complete record, whatever its type, so the next byte
                    // starts a new record.
                    buffer = null;
                }
            }

            // A file that ends while still in the definition phase, or that defines nothing, is
            // rejected.
            if (isFirst || definitions.Count == 0)
                throw new Exception("Invalid syntax. Not a valid DATEN file.");

            // Runs only after the last record, because each item is compared with the masks that
            // follow it.
            functionList.FixGroups();
            ((FunctionListReaderResult)result).FunctionList = functionList;

            return false;
        }

        /// <summary>
        /// Data whose length differs from the function's Length counts as unique, because that case
        /// is already marked erroneous. A clash means that a node yielded by TakeAllButLast has the
        /// same keyword but data that Helpers.Data.Equals finds different. Only that first clashing
        /// node is also flagged, and only when it is a ParameterListItemParameter. Example: A = 01,
        /// then A = 02 with Length 1, flags both; a second A = 01 would not clash.
        /// </summary>
        private static Boolean IsUnique(String keyword, Byte[] data, FunctionListItemFunction functionListItemFunction)
        {
            if (data.Length != functionListItemFunction.Length)
                return true;

            if (functionListItemFunction.Nodes.Cast<ParameterListItem>().TakeAllButLast().FirstOrDefault(p => p.Keyword == keyword && !Helpers.Data.Equals(p.Data, data)) is ParameterListItemParameter item)
            {
                item.SetDuplicate(true);

                return false;
            }

            return true;
        }

        private static String GetOptions(OptionFunctionListItem optionFunctionListItem, UInt16 parameter, KeywordList optionKeywords)
        {
            // A missing option entry, parameter entry or options array gives an empty string.
            var optionParameterListItem = optionFunctionListItem?.ParameterList[parameter];

            if (optionParameterListItem?.Options == null)
                return String.Empty;

            return OptionArray.ToString(optionParameterListItem.Options, optionKeywords);
        }

        /// <summary>
        /// Logs a summary only when the result is a FunctionListReaderResult. An empty list is
        /// logged as a warning, and erroneous parameters raise the severity to Warning. The base
        /// handler runs in every case.
        /// </summary>
        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            if (e.Result is FunctionListReaderResult result)
            {
                if (result.FunctionList.Count > 0)
                {
                    var erroneousParameters = result.FunctionList.CountErroneousParameters;
                    var stringEnumeration = new StringEnumeration();

                    stringEnumeration.Add(result.FunctionList.CountFunctions, "function", false);
                    stringEnumeration.Add(result.FunctionList.CountProperties, "property", "properties", false);
                    stringEnumeration.Add(result.FunctionList.CountUnoccupied, "unoccupied block", false);

                    if (erroneousParameters > 0)
                    {
                        // This uses the same predicate as CountErroneousParameters; keep the two
                        // in step, or the named functions won't match the count.
                        var functions = result
                            .FunctionList
                            .Where(item => item is FunctionListItemFunction)
                            .Where(item => ((FunctionListItemFunction)item).Nodes.Cast<ParameterListItem>().Any(p => p.Data.Length != ((FunctionListItemFunction)item).Length || (p as ParameterListItemParameter)?.IsDuplicate == true))
                            .Select(f => f.Keyword)
                            .Distinct()
                            .ToList();

                        // The label switches to singular when exactly one distinct function
                        // keyword holds erroneous or duplicate parameters.
                        stringEnumeration.Add(erroneousParameters, "erroneous parameter", false, (functions.Count == 1 ? "function" : "functions") + " " + StringEnumeration.Join(functions), "in");
                    }

                    if (stringEnumeration.Count > 0)
                        base.LogAppendLine(String.Format("Loaded module \"{0}\" with {1}.", Path.GetFileName(((FunctionListReaderArgument)e.Argument).FilePath), stringEnumeration), erroneousParameters > 0 ? LogSeverity.Warning : LogSeverity.Info);
                    else
                        base.LogAppendLine("Loaded module \"" + Path.GetFileName(((FunctionListReaderArgument)e.Argument).FilePath) + "\".", LogSeverity.Info);
                }
                else
                    base.LogAppendLine("No module functions found in \"" + Path.GetFileName(((FunctionListReaderArgument)e.Argument).FilePath) + "\".", LogSeverity.Warning);
            }

            base.OnBackgroundWorkerPreCompleted(e);
        }
    }
}
