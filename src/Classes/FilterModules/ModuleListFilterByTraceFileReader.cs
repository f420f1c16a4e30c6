/*
 * Filters candidate modules by reading each module's binary file on a background worker and
 * scoring how well its records agree with reference lists passed in the argument. Each file is
 * parsed record by record: leading records build definitions, and later ones become typed fields.
 * With a function/parameter list, every listed function and parameter must appear in the file;
 * otherwise a byte data list is compared against the file's addresses and values. Files scoring at
 * least 0.5 are added to the result, which AfterReadAll then weights, filters, sorts and uses to
 * pick a unique best match that is logged on completion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using ElveBex.Classes.Daten;
using ElveBex.Classes.Daten.Definitions;
using ElveBex.Classes.Daten.Fields;
using ElveBex.Classes.FileReaders;
using ElveBex.Classes.FswPswNettodatas;
using ElveBex.Classes.Keywords;
using ElveBex.Classes.Modules;
using ElveBex.Classes.TraceFunctions.Helpers;
using ElveBex.Components.Log;

namespace ElveBex.Classes.FilterModules
{
    public class ModuleListFilterByTraceFileReader : MultiBinaryFileReader
    {
        /// <summary>
        /// Supplies the trace-specific result object that ReadBytes and AfterReadAll cast the
        /// shared result back to.
        /// </summary>
        protected override MultiFileReaderResult Result()
        {
            return new ModuleListFilterByTraceFileReaderResult();
        }

        /// <summary>
        /// Packs the lists into one argument object for the base worker; ReadBytes uses fswPswList
        /// when it is set and falls back to nettodataList only when it is null.
        /// </summary>
        public void RunWorker(string chassisFolderPath, ModuleList moduleList, KeywordList functionKeywordList, KeywordList parameterKeywordList, FswPswFunctionList fswPswList, NettodataList nettodataList)
        {
            RunWorker(
                new ModuleListFilterByTraceFileReaderArgument(chassisFolderPath, moduleList, functionKeywordList, parameterKeywordList, fswPswList, nettodataList));
        }

        /// <summary>
        /// Builds one path per module by plain concatenation of the chassis folder and the item's
        /// string form, so the folder path must already end with a separator. The order must follow
        /// the module list, because ReadBytes looks up ModuleList[index] to record a match.
        /// </summary>
        protected override string[] GetFilePaths(MultiFileReaderArgument argument)
        {
            string[] filepaths = new string[((ModuleListFilterByTraceFileReaderArgument)argument).ModuleList.Count];
            for (int i = 0; i < filepaths.Length; i++)
            {
                filepaths[i] = string.Format("{0}{1}", ((ModuleListFilterByTraceFileReaderArgument)argument).ChassisFolderPath, ((ModuleListFilterByTraceFileReaderArgument)argument).ModuleList[i]);
            }
            return filepaths;
        }

        protected override bool ReadBytes(int index, string filepath, Stream stream, MultiFileReaderArgument argument, MultiFileReaderResult result)
        {
            // isFirst stays true while records still build definitions; match is the score that
            // decides acceptance, and bitsMatch is only filled in byte data mode.
            bool isFirst = true;
            int b;
            float match = 0;
            int bitsMatch = 0;

            // buffer is null between records, so the next byte read starts a new record.
            DatenBuffer buffer = null;
            DatenDefinitions datenDefinitions = new DatenDefinitions();

            KeywordList functionKeywords = ((ModuleListFilterByTraceFileReaderArgument)argument).FunctionKeywords;
            KeywordList parameterKeywords = ((ModuleListFilterByTraceFileReaderArgument)argument).ParameterKeywords;

            // Resolved flags below are set through these clones, not through the argument's own
            // list objects.
            FswPswFunctionList fswPswFunctionList = (FswPswFunctionList)((ModuleListFilterByTraceFileReaderArgument)argument).FswPswFunctionList?.Clone();
            NettodataList nettodataList = (NettodataList)((ModuleListFilterByTraceFileReaderArgument)argument).NettodataList?.Clone();

            if (fswPswFunctionList != null)
            {
                // functions counts each distinct listed function found plus every occurrence of an
                // unlisted one; it becomes the denominator of the score.
                int functions = 0;
                FswPswFunctionListItem function = null;

                while ((b = stream.ReadByte()) > -1)
                {
                    // Cancellation returns true; every other exit of this method returns false,
                    // whether the module is accepted or rejected.
                    if (CancellationPending)
                    {
                        return true;
                    }

                    if (buffer != null)
                    {
                        // Read returning true means the record is complete and buffer.Bytes can be
                        // parsed.
                        if (buffer.Read((byte)b))
                        {
                            if (isFirst)
                            {
                                // Records are taken as definitions until BuildDefinition returns
                                // false; after that, every record is parsed as a field using those
                                // definitions.
                                isFirst = DatenDefinitionBuilder.BuildDefinition(buffer.Bytes, datenDefinitions);
                            }
                            else
                            {
                                DatenField datenField = DatenFieldBuilder.BuildField(buffer.Bytes, datenDefinitions);
                                // An FSW record opens a new function, so the previous one must
                                // have had all its parameters resolved, or the module is rejected.
                                if (datenField is PARZUWEISUNG_FSW_LLWWBBBB fsw)
                                {
                                    if (function != null && function.ParameterList.CountUnresolved > 0)
                                    {
                                        return false;
                                    }

                                    string keyworkedFunction = functionKeywords[fsw.Function];
                                    // A function code with no keyword rejects the module at once.
                                    if (keyworkedFunction == string.Empty)
                                    {
                                        return false;
                                    }

                                    function = fswPswFunctionList[keyworkedFunction];
                                    // A listed function counts once however often it recurs. An
                                    // unlisted one counts on each occurrence and leaves function
                                    // null, so the PSW1 parameters that follow it are ignored.
                                    if (function != null)
                                    {
                                        if (!function.Resolved)
                                        {
                                            functions++;
                                        }

                                        function.Resolved = true;
                                    }
                                    else
                                    {
                                        functions++;
                                    }
                                }
                                else if (datenField is PARZUWEISUNG_PSW1_WB psw1)
                                {
                                    if (function != null)
                                    {
                                        string keyworkedParameter = parameterKeywords[psw1.Parameter];
                                        if (keyworkedParameter == string.Empty)
                                        {
                                            return false;
                                        }

                                        // Parameters missing from the function's list are skipped;
                                        // only listed ones are marked resolved.
                                        FswPswParameterListItem parameter = function.ParameterList[keyworkedParameter];
                                        if (parameter != null)
                                        {
                                            parameter.Resolved = true;
                                        }
                                    }
                                }
                                else if (!(datenField is PARZUWEISUNG_PSW2_B))
                                {
                                    // PSW2 records are continuations and keep the current function
                                    // open; any other field closes it, with the same
                                    // unresolved-parameter check as a new FSW.
                                    if (function != null && function.ParameterList.CountUnresolved > 0)
                                    {
                                        return false;
                                    }

                                    function = null;
                                }
                            }
                            buffer = null;
                        }
                    }
                    else
                    {
                        buffer = new DatenBuffer((byte)b);
                    }
                }

                // A file that never left the definition phase, or produced no definitions, is
                // rejected.
                if (isFirst || datenDefinitions.Count == 0)
                {
                    return false;
                }

                if (function != null && function.ParameterList.CountUnresolved > 0)
                {
                    return false;
                }

                // Every function in the reference list must have been seen somewhere in the file.
                if (fswPswFunctionList.CountUnresolved > 0)
                {
                    return false;
                }
                // Example: 3 listed functions plus 1 unlisted function in the file give 3 / 4 =
                // 0.75; with 3 unlisted ones, 3 / 6 = 0.5, which still passes the 0.5 threshold.
                match = (float)fswPswFunctionList.Count / functions;

            }
            else if (nettodataList != null)
            {
                // resolvable counts DIR, FSW and UNBELEGT1 address records, and resolved counts
                // those for which the data list returns bytes; bits sums the weight of value
                // matches.
                int resolved = 0;
                int resolvable = 0;
                int bits = 0;

                // location holds the data list's bytes for the last FSW or UNBELEGT1 address and
                // is cleared once matched, so a value is counted at most once. values gathers PSW1
                // and PSW2 bytes, and mask is the mask of the last address record found.
                byte[] location = null;
                byte[] values = null;
                byte[] mask = null;

                while ((b = stream.ReadByte()) > -1)
                {
                    if (CancellationPending)
                    {
                        return true;
                    }

                    if (buffer != null)
                    {
                        if (buffer.Read((byte)b))
                        {
                            if (isFirst)
                            {
                                isFirst = DatenDefinitionBuilder.BuildDefinition(buffer.Bytes, datenDefinitions);
                            }
                            else
                            {
                                DatenField datenField = DatenFieldBuilder.BuildField(buffer.Bytes, datenDefinitions);
                                // DIR records count toward the score but clear location, so no
                                // value comparison follows them.
                                if (datenField is PARZUWEISUNG_DIR_LLWWBBAB dir)
                                {
                                    location = null;
                                    if (nettodataList.GetBytes(dir.Block, dir.Address, dir.Length, dir.Mask).Length > 0)
                                    {
                                        resolved++;
                                    }
                                    resolvable++;
                                }
                                else if (datenField is PARZUWEISUNG_FSW_LLWWBBBB fsw)
                                {
                                    if ((location = nettodataList.GetBytes(fsw.Block, fsw.Address, fsw.Length, fsw.Mask)).Length > 0)
                                    {
                                        mask = fsw.Mask;
                                        resolved++;
                                    }
                                    resolvable++;
                                }
                                else if (datenField is PARZUWEISUNG_PSW1_WB psw1)
                                {
                                    if (location != null && location.Length > 0)
                                    {
                                        values = psw1.Values;
                                        // A match weighs the byte count times the set bits of the
                                        // mask; for example, 2 bytes with a mask holding 4 set
                                        // bits add 8.
                                        if (Data.Equals(location, values))
                                        {
                                            bits += location.Length * CountHighBits(mask);
                                            location = null;
                                        }
                                    }
                                }
                                else if (datenField is PARZUWEISUNG_PSW2_B psw2)
                                {
                                    if (location != null && location.Length > 0 && values != null)
                                    {
                                        // PSW2 appends its bytes to those gathered so far, so a
                                        // value split across records matches once enough bytes are
                                        // present, e.g. 2 from PSW1 plus 2 from PSW2 against a 4
                                        // byte location.
                                        byte[] combined = new byte[values.Length + psw2.Values.Length];
                                        values.CopyTo(combined, 0);
                                        psw2.Values.CopyTo(combined, values.Length);
                                        values = combined;

                                        if (Data.Equals(location, values))
                                        {
                                            bits += location.Length * CountHighBits(mask);
                                            location = null;
                                        }
                                    }
                                }
                                else if (datenField is UNBELEGT1_LLWBB unbelegt1)
                                {
                                    if ((location = nettodataList.GetBytes(unbelegt1.Block, unbelegt1.Address, unbelegt1.Length, unbelegt1.Mask)).Length > 0)
                                    {
                                        mask = unbelegt1.Mask;
                                        resolved++;
                                    }
                                    resolvable++;
                                }
                                else if (datenField is UNBELEGT2_B unbelegt2)
                                {
                                    if (location != null && location.Length > 0)
                                    {
                                        byte[] b1;
                                        // A shorter fill pattern is repeated over the location:
                                        // pattern {x, y} on 4 bytes gives x, y, x, y, while with 5
                                        // bytes the last byte stays zero.
                                        if (unbelegt2.Values.Length != location.Length)
                                        {
                                            b1 = new byte[location.Length];
                                            for (int d = (location.Length / unbelegt2.Values.Length), k = 0; k < d; k++)
                                            {
                                                for (int j = 0; j < unbelegt2.Values.Length; j++)
                                                {
                                                    b1[k * unbelegt2.Values.Length + j] = unbelegt2.Values[j];
                                                }
                                            }
                                        }
                                        else
                                        {
                                            b1 = unbelegt2.Values;
                                        }

                                        if (Data.Equals(location, b1))
                                        {
                                            bits += location.Length * CountHighBits(mask);
                                            location = null;
                                        }
                                    }
                                }
                                else if (datenField is SPEICHERORG_SS speicher)
                                {
                                    // The memory organisation must be BYTE or a word layout, and
                                    // it must agree with the data list's IsWord; an unknown
                                    // structure or a mismatch rejects the module.
                                    location = null;

                                    bool isWord = false;
                                    switch (speicher.Structure)
                                    {
                                        case "BYTE": break;
                                        case "WORDMSB": isWord = true; break;
                                        case "WORDLSB": isWord = true; break;
                                        default: return false;
                                    }

                                    if (nettodataList.IsWord != isWord)
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    // Any other field breaks the link between an address and the
                                    // values that follow it.
                                    location = null;
                                }
                            }
                            buffer = null;
                        }
                    }
                    else
                    {
                        buffer = new DatenBuffer((byte)b);
                    }
                }

                if (isFirst || datenDefinitions.Count == 0)
                {
                    return false;
                }

                // Any entry that the cloned data list still counts as unresolved rejects the
                // module.
                if (nettodataList.CountUnresolved > 0)
                {
                    return false;
                }

                bitsMatch = bits;
                // Example: 3 of 4 address records found in the data list give 0.75.
                match = (float)resolved / resolvable;
            }

            // The threshold is shared by both modes; with neither list given, match stays 0 and
            // every module is rejected.
            if (match < 0.5)
            {
                return false;
            }

            // index is the position of the file path from GetFilePaths, which follows the module
            // list order.
            ModuleListItem moduleListItem = ((ModuleListFilterByTraceFileReaderArgument)argument).ModuleList[index];
            ((ModuleListFilterByTraceFileReaderResult)result).ModuleList.Add(moduleListItem.ModuleName, moduleListItem.CodingIndex, match, bitsMatch);

            return false;
        }

        /// <summary>
        /// Sums set bits over all bytes, and null gives 0. Example: bytes 0x0F and 0x01 give 4 + 1
        /// = 5.
        /// </summary>
        private static int CountHighBits(byte[] bytes)
        {
            if (bytes == null) return 0;

            int count = 0;
            foreach (byte b in bytes)
            {
                byte value = b;
                while (value > 0)
                {
                    count += value & 1;
                    value >>= 1;
                }
            }
            return count;
        }

        protected override void AfterReadAll(MultiFileReaderArgument argument, MultiFileReaderResult result)
        {
            ModuleListFilterByTraceFileReaderResult moduleListFilterByTraceFileReaderResult = (ModuleListFilterByTraceFileReaderResult)result;
            // Items are weighted first, and then those with Match below 0.5 are dropped. The rest
            // are copied into a new list in descending match order, which replaces the result's
            // list before the best match is chosen from it.
            moduleListFilterByTraceFileReaderResult.ModuleList.Weighten();
            if (moduleListFilterByTraceFileReaderResult.ModuleList.Count > 0)
            {
                moduleListFilterByTraceFileReaderResult.ModuleList.RemoveAll(item => item.Match < 0.5f);
            }

            ModuleList sorted = new ModuleList();
            sorted.AddRange(moduleListFilterByTraceFileReaderResult.ModuleList.OrderByDescending(item => item.Match));

            moduleListFilterByTraceFileReaderResult.ModuleList = sorted;
            moduleListFilterByTraceFileReaderResult.BestMatch = GetBestMatch(sorted);
        }
        /// <summary>
        /// Returns the name of the highest-scoring item only if no other item shares that score;
        /// ties or an empty list give null. Example: 0.9, 0.9, 0.7 gives null, while 0.9, 0.8 gives
        /// the first item's name.
        /// </summary>
        private static string GetBestMatch(ModuleList moduleList)
        {
            string bestMatch = null;
            float bestMatchIndex = 0;
            int bestMatchCount = 0;

            foreach (ModuleListItem item in moduleList)
            {
                if (bestMatchIndex <= item.Match)
                {
                    if (bestMatchIndex == item.Match)
                    {
                        bestMatchCount++;
                    }
                    else
                    {
                        bestMatchIndex = item.Match;
                        bestMatchCount = 1;
                        bestMatch = item.Name;
                    }
                }
                
            }
            if (bestMatchCount != 1)
            {
                bestMatch = null;
            }
            return bestMatch;
        }

        protected override void OnBackgroundWorkerPreCompleted(Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs e)
        {
            // Logs only when some module passed: an info line naming the best match, or a warning
            // when GetBestMatch found a tie.
            if (e.Result is ModuleListFilterByTraceFileReaderResult result && result.ModuleList.Count > 0)
            {
                if (result.BestMatch != null)
                {
                    LogAppendLine($"Filtered {Common.Plural(result.ModuleList.Count, "module")} by trace file. Best match: \"{result.BestMatch}\".", LogSeverity.Info);
                }
                else
                {
                    LogAppendLine($"Filtered {Common.Plural(result.ModuleList.Count, "module")} by trace file but could not uniquely identify the best matching module (multiple best matches).", LogSeverity.Warning);
                }
            }
            base.OnBackgroundWorkerPreCompleted(e);
        }
    }
}
