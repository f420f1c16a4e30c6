/*
 * Adds new FSW/PSW parameter assignments to a module file and registers their keywords in the PSW
 * file, running on a background worker. ReadWrite runs four steps in order. First it collects new
 * parameters for each function from the tree. Next it scans the PSW file and appends entries with
 * fresh identifiers for keywords that are missing. It then copies those identifiers onto the
 * collected parameters. Last, it inserts parameter records behind each matching function record in
 * the module file. A step that returns true on cancellation skips the rest, and that value becomes
 * e.Cancel. Each file is backed up once before it is opened.
 */
using System;
using System.ComponentModel;
using System.IO;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Daten;
using ElveBex.Classes.Daten.Definitions;
using ElveBex.Classes.Daten.Fields;
using ElveBex.Classes.Functions;
using ElveBex.Classes.Keywords;
using ElveBex.Classes.TraceFunctions;
using ElveBex.Components.Log;
using ElveBex.Components.TraceEditor;
using Helpers=ElveBex.Classes.TraceFunctions.Helpers;

namespace ElveBex.Classes.UpdateModule
{
    public class UpdateModule : BackgroundWorkerBase
    {
        protected UpdateModuleResult Result()
        {
            return new UpdateModuleResult();
        }

        public void RunWorker(string chassisFolderPath, string swtIndex, string moduleName, TraceTreeNodeCollection treeNodes, KeywordList parameterKeyWordList)
        {
            RunWorker(new UpdateModuleArgument(chassisFolderPath, swtIndex, moduleName, treeNodes, parameterKeyWordList));
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // A new result is made for each run, so NewParameterCount starts at 0.
            UpdateModuleResult result = Result();
            UpdateModuleArgument argument = (UpdateModuleArgument)e.Argument;

            // The cancel flag from ReadWrite becomes e.Cancel. Exceptions thrown by the steps are
            // not caught here and leave the worker.
            e.Cancel = ReadWrite(argument, result);
            e.Result = result;

            base.OnDoWork(e);
        }

        protected bool ReadWrite(UpdateModuleArgument argument, UpdateModuleResult result)
        {
            // Both lists are local to one run: the PSW list gathers distinct keywords, and the
            // function list gathers what to insert into the module.
            PswList pswList = new PswList();
            ModuleFunctionList functionList = new ModuleFunctionList();

            bool cancel = ProcessTreeNodes(argument.TreeNodes, pswList, functionList, result);

            if (!cancel)
            {
                // The PSW file must be handled before ProcessFunctionList, because only afterwards
                // does every collected keyword carry an identifier to copy.
                cancel = FswFileReadWrite(argument.PswFilePath, pswList, argument.ParameterKeyWordList);
            }

            if (!cancel)
            {
                cancel = ProcessFunctionList(pswList, functionList);
            }

            if (!cancel)
            {
                // The module file is written last, once every parameter has its identifier. A
                // cancel in an earlier step leaves it untouched, although the PSW file may already
                // have been extended.
                cancel = ModuleFileReadWrite(argument.ModuleFilePath, functionList);
            }

            return cancel;
        }

        private bool ProcessTreeNodes(TraceTreeNodeCollection treeNodeCollection, PswList pswList, ModuleFunctionList functionList, UpdateModuleResult result)
        {
            // The foreach casts each top-level node to FunctionListItem, so a node of any other
            // type throws an InvalidCastException.
            foreach (FunctionListItem functionListItem in treeNodeCollection)
            {
                // Cancellation is checked for each function and each parameter; nothing is written
                // to disk in this step.
                if (CancellationPending)
                {
                    return true;
                }

                // Only regular and trace function items are processed; other item types are
                // skipped.
                if (functionListItem is FunctionListItemFunction || functionListItem is TraceFunctionListItemFunction)
                {
                    ModuleFunctionListItem moduleFunctionListItem = null;

                    foreach (ParameterListItem parameterListItem in functionListItem.Nodes)
                    {
                        // Only new FSW/PSW parameters are collected. The PSW list keeps each
                        // keyword once, even when several functions use it.
                        if (parameterListItem is ParameterListItemNewFswPsw || parameterListItem is TraceParameterListItemNewFswPsw)
                        {
                            if (!pswList.Contains(parameterListItem.Keyword))
                            {
                                pswList.Add(parameterListItem.Keyword);
                            }

                            if (moduleFunctionListItem == null)
                            {
                                // The module entry is created on the first new parameter, taking
                                // its mask from whichever of the two function types this is. A
                                // function without new parameters therefore adds nothing.
                                moduleFunctionListItem = new ModuleFunctionListItem(functionListItem.Block, functionListItem.Address, (functionListItem is TraceFunctionListItemFunction) ? ((TraceFunctionListItemFunction)functionListItem).Mask : ((FunctionListItemFunction)functionListItem).Mask);
                            }

                            moduleFunctionListItem.Add(parameterListItem.Keyword, parameterListItem.Data);

                            // Counts every collected parameter, including keywords already in the
                            // PSW list from another function.
                            result.NewParameterCount++;
                        }

                        if (CancellationPending)
                        {
                            return true;
                        }
                    }

                    if (moduleFunctionListItem != null && moduleFunctionListItem.ParameterList.Count > 0)
                    {
                        functionList.Add(moduleFunctionListItem);
                    }
                }
            }

            return false;
        }

        private bool FswFileReadWrite(string pswFilePath, PswList pswList, KeywordList parameterKeyWordList)
        {
            bool cancel;
            Stream theStream = null;

            try
            {
                // The backup is made only when none exists yet, so the oldest backup survives
                // later runs.
                if (!File.Exists(pswFilePath + @".elvebex_backup"))
                {
                    File.Copy(pswFilePath, pswFilePath + @".elvebex_backup");
                }

                // Read and write access is needed because the same stream is scanned to its end
                // and then extended.
                theStream = File.Open(pswFilePath, FileMode.Open, FileAccess.ReadWrite);

                cancel = FswFileReadWriteBytes(theStream, pswList, parameterKeyWordList);
            }
            finally
            {
                if (theStream != null)
                {
                    theStream.Close();
                    theStream.Dispose();
                }
            }

            return cancel;
        }

        /// <summary>
        /// Reads the file byte by byte into DatenBuffer records. Records are parsed as definitions
        /// until BuildDefinition returns false, and every later record is parsed as a field. After
        /// the scan, the method appends an SWT_EINTRAG_WS entry for each collected keyword that was
        /// not found.
        /// </summary>
        private bool FswFileReadWriteBytes(Stream stream, PswList pswList, KeywordList parameterKeyWordList)
        {
            // Holds the highest SWT_EINTRAG_WS identifier seen; new entries are numbered upward
            // from it.
            ushort maxSwtEintragWsId = 0;
            // Holds the record id that the SWT_EINTRAG definition supplies; it is used when new
            // entries are built.
            ushort swtEintragWsBtn = 0;
            bool expectDefinitionByte = true;

            int streamByte;
            DatenBuffer datenBuffer = null;
            DatenDefinitions datenDefinitions = new DatenDefinitions();

            // ReadByte returns -1 at the end of the stream, which ends the scan.
            while ((streamByte = stream.ReadByte()) > -1)
            {
                if (CancellationPending)
                {
                    return true;
                }

                // A null buffer means this byte starts a new record. Otherwise the byte is fed to
                // the open record until Read reports that the record is complete.
                if (datenBuffer != null)
                {
                    if (datenBuffer.Read((byte)streamByte))
                    {
                        if (expectDefinitionByte)
                        {
                            // A false result ends the definition section, so the next complete
                            // record is parsed as a data field.
                            expectDefinitionByte = Daten.Definitions.DatenDefinitionBuilder.BuildDefinition(datenBuffer.Bytes, datenDefinitions);

                            if (!expectDefinitionByte)
                            {
                                // The definitions must contain SWT_EINTRAG as an ID_NAME;
                                // otherwise the file is rejected.
                                if (datenDefinitions.Contains("SWT_EINTRAG") && datenDefinitions["SWT_EINTRAG"] is ID_NAME)
                                {
                                    swtEintragWsBtn = ((ID_NAME) datenDefinitions["SWT_EINTRAG"]).Id;
                                }
                                else
                                {
                                    throw new Exception(@"Invalid syntax. Not a valid DATEN file.");
                                }
                            }
                        }
                        else
                        {
                            DatenField datenField = Daten.Fields.DatenFieldBuilder.BuildField(datenBuffer.Bytes, datenDefinitions);

                            if (datenField is SWT_EINTRAG_WS)
                            {
                                SWT_EINTRAG_WS swtEintragWs = (SWT_EINTRAG_WS)datenField;

                                // Tracks the maximum: entries with identifiers 3, 7 and 5 leave 7,
                                // so the next new keyword gets 8.
                                if (maxSwtEintragWsId < swtEintragWs.Identifier)
                                {
                                    maxSwtEintragWsId = swtEintragWs.Identifier;
                                }

                                // A collected keyword found in the file takes that entry's
                                // identifier and is marked as existing, so it is not appended
                                // again. If the keyword appears in several entries, the last one
                                // read wins.
                                PswListItem pswListItem = pswList[swtEintragWs.Keyword];

                                if (pswListItem != null)
                                {
                                    pswListItem.Identifier = swtEintragWs.Identifier;
                                    pswListItem.Exists = true;
                                }
                            }
                        }

                        // Clearing the buffer makes the next byte start a new record.
                        datenBuffer = null;
                    }
                }
                else
                {
                    datenBuffer = new DatenBuffer((byte)streamByte);
                }
            }

            // A file that ends inside the definition section, or that has no definitions, is
            // rejected.
            if (expectDefinitionByte || datenDefinitions.Count == 0)
            {
                throw new Exception(@"Invalid syntax. Not a valid DATEN file.");
            }

            // After the scan the stream position is at the end, so each new entry is appended
            // after the last record.
            foreach (PswListItem pswListItem in pswList)
            {
                if (CancellationPending)
                {
                    return true;
                }

                if (!pswListItem.Exists)
                {
                    // Numbering continues after the maximum: with a maximum of 7 and two missing
                    // keywords, they get 8 and 9. In the default unchecked context, a ushort at
                    // 65535 wraps to 0.
                    maxSwtEintragWsId++;

                    pswListItem.Identifier = maxSwtEintragWsId;

                    byte[] bytes = new SWT_EINTRAG_WS(swtEintragWsBtn, pswListItem.Identifier, pswListItem.Keyword).ToBytes();

                    // The file is lengthened first and the entry is then written at the old end.
                    stream.SetLength(stream.Length + bytes.Length);
                    stream.Write(bytes, 0, bytes.Length);

                    // The caller's keyword list receives each appended keyword with its new
                    // identifier, so it matches the file without reading it again.
                    parameterKeyWordList.Add(new KeywordListItem(pswListItem.Identifier, pswListItem.Keyword));
                }
            }

            return false;
        }

        private bool ProcessFunctionList(PswList pswList, ModuleFunctionList functionList)
        {
            foreach (ModuleFunctionListItem moduleFunctionListItem in functionList)
            {
                if (CancellationPending)
                {
                    return true;
                }

                foreach (ModuleParameterListItem moduleParameterListItem in moduleFunctionListItem.ParameterList)
                {
                    // ProcessTreeNodes put every keyword here into the PSW list, and the PSW scan
                    // gave each one an identifier, so the lookup finds an entry.
                    moduleParameterListItem.Identifier = pswList[moduleParameterListItem.Keyword].Identifier;

                    if (CancellationPending)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool ModuleFileReadWrite(string moduleFilePath, ModuleFunctionList functionList)
        {
            bool cancel;
            Stream theStream = null;

            try
            {
                // As with the PSW file, a backup is written only if none exists yet.
                if (!File.Exists(moduleFilePath + @".elvebex_backup"))
                {
                    File.Copy(moduleFilePath, moduleFilePath + @".elvebex_backup");
                }

                theStream = File.Open(moduleFilePath, FileMode.Open, FileAccess.ReadWrite);

                cancel = ModuleFileReadWriteBytes(theStream, functionList);
            }
            finally
            {
                if (theStream != null)
                {
                    theStream.Close();
                    theStream.Dispose();
                }
            }

            return cancel;
        }

        /// <summary>
        /// Scans the module records the same way as the PSW scan, but tracks a pending function.
        /// After a PARZUWEISUNG_FSW_LLWWBBBB record that matches a collected function, the first
        /// following record that is neither PARZUWEISUNG_PSW1_WB nor PARZUWEISUNG_PSW2_B marks the
        /// insert point. The new parameter records go just before that record, after any existing
        /// parameter records of the function.
        /// </summary>
        private bool ModuleFileReadWriteBytes(Stream stream, ModuleFunctionList functionList)
        {
            bool expectDefinitionByte = true;
            // Hold the record ids for the first-chunk and follow-on parameter records, taken from
            // the definitions.
            ushort parzuweisungPsw1Id = 0;
            ushort parzuweisungPsw2Id = 0;

            int streamByte;
            DatenBuffer datenBuffer = null;
            DatenDefinitions datenDefinitions = new DatenDefinitions();
            // Holds the function whose parameters are waiting to be inserted, or null when none is
            // pending.
            ModuleFunctionListItem moduleFunctionListItem = null;

            while ((streamByte = stream.ReadByte()) > -1)
            {
                if (CancellationPending)
                {
                    return true;
                }

                if (datenBuffer != null)
                {
                    if (datenBuffer.Read((byte)streamByte))
                    {
                        if (expectDefinitionByte)
                        {
                            expectDefinitionByte = Daten.Definitions.DatenDefinitionBuilder.BuildDefinition(datenBuffer.Bytes, datenDefinitions);

                            if (!expectDefinitionByte)
                            {
                                // Both parameter record definitions must exist as ID_NAME, because
                                // new records are built with their ids.
                                if (datenDefinitions.Contains("PARZUWEISUNG_PSW1") && datenDefinitions["PARZUWEISUNG_PSW1"] is ID_NAME && datenDefinitions.Contains("PARZUWEISUNG_PSW2") && datenDefinitions["PARZUWEISUNG_PSW2"] is ID_NAME)
                                {
                                    parzuweisungPsw1Id = ((ID_NAME)datenDefinitions["PARZUWEISUNG_PSW1"]).Id;
                                    parzuweisungPsw2Id = ((ID_NAME)datenDefinitions["PARZUWEISUNG_PSW2"]).Id;
                                }
                                else
                                {
                                    throw new Exception(@"Invalid syntax. Not a valid DATEN file.");
                                }
                            }
                        }
                        else
                        {
                            DatenField datenField = Daten.Fields.DatenFieldBuilder.BuildField(datenBuffer.Bytes, datenDefinitions);

                            // While no function is pending, only function records are checked for
                            // a match.
                            if (moduleFunctionListItem == null)
                            {
                                if (datenField is PARZUWEISUNG_FSW_LLWWBBBB)
                                {
                                    PARZUWEISUNG_FSW_LLWWBBBB parzuweisungFswLlwwbbbb = (PARZUWEISUNG_FSW_LLWWBBBB)datenField;

                                    // Uses the first byte of Block as the block number, or 0 when
                                    // Block is empty, and looks up the collected function with
                                    // equal block, address and mask. With no match, nothing
                                    // becomes pending.
                                    moduleFunctionListItem = functionList[(uint)(parzuweisungFswLlwwbbbb.Block.Length > 0 ? parzuweisungFswLlwwbbbb.Block[0] : 0), parzuweisungFswLlwwbbbb.Address, parzuweisungFswLlwwbbbb.Mask];
                                }
                            }
                            else
                            {
                                // Existing parameter records are passed over so that the new ones
                                // follow them; any other record ends the function's block.
                                if (!(datenField is PARZUWEISUNG_PSW1_WB) && !(datenField is PARZUWEISUNG_PSW2_B))
                                {
                                    // The current record has already been read, so its start is
                                    // the position minus its length. The new bytes go in front of
                                    // it.
                                    long insertPosition = stream.Position - datenBuffer.Bytes.Length;

                                    byte[] bytes = GetParameterBytes(moduleFunctionListItem, parzuweisungPsw1Id, parzuweisungPsw2Id);

                                    // ExtendFileForInsert shifts the rest of the file right by the
                                    // insert length and always returns false, so the insert always
                                    // proceeds.
                                    if (ExtendFileForInsert(stream, insertPosition, bytes.Length))
                                    {
                                        return true;
                                    }

                                    // After the shift the position is past the moved data, so it
                                    // is reset to the insert point before writing.
                                    stream.Position = insertPosition;
                                    stream.Write(bytes, 0, bytes.Length);

                                    // The write leaves the position at the start of the shifted
                                    // record. The scan therefore reads that record again with
                                    // nothing pending, and if it is itself a matching function
                                    // record, it is picked up.
                                    moduleFunctionListItem = null;
                                }
                            }
                        }

                        datenBuffer = null;
                    }
                }
                else
                {
                    datenBuffer = new DatenBuffer((byte) streamByte);
                }
            }

            // A module file that ends inside the definition section, or that has no definitions,
            // is rejected.
            if (expectDefinitionByte || datenDefinitions.Count == 0)
            {
                throw new Exception(@"Invalid syntax. Not a valid DATEN file.");
            }

            // A function still pending at the end of the file, because no record followed its
            // parameters, gets its new records appended at the end.
            if (moduleFunctionListItem != null)
            {
                byte[] bytes = GetParameterBytes(moduleFunctionListItem, parzuweisungPsw1Id, parzuweisungPsw2Id);

                stream.SetLength(stream.Length + bytes.Length);
                stream.Write(bytes, 0, bytes.Length);
            }

            return false;
        }

        /// <summary>
        /// Splits each parameter's data into chunks of 16 bytes. The first chunk becomes a
        /// PARZUWEISUNG_PSW1_WB record and each further chunk a PARZUWEISUNG_PSW2_B record, all
        /// with the parameter's identifier. For example, 40 bytes give chunks of 16, 16 and 8,
        /// which means one PSW1 record and two PSW2 records. Empty data produces no record for that
        /// parameter.
        /// </summary>
        private byte[] GetParameterBytes(ModuleFunctionListItem functionListItem, ushort parzuweisungPsw1Id, ushort parzuweisungPsw2Id)
        {
            byte[] bytesAll = new byte[0];

            foreach (ModuleParameterListItem moduleParameterListItem in functionListItem.ParameterList)
            {
                for (int i = 0; i < moduleParameterListItem.Data.Length; i += 16)
                {
                    // The last chunk holds whatever is left, for example 8 of the 40 bytes.
                    byte[] dataBytes = new byte[moduleParameterListItem.Data.Length - i > 16 ? 16 : moduleParameterListItem.Data.Length - i];

                    for (int j = 0; j < dataBytes.Length; j++)
                    {
                        dataBytes[j] = moduleParameterListItem.Data[i + j];
                    }

                    byte[] bytes = (i == 0) ? new PARZUWEISUNG_PSW1_WB(parzuweisungPsw1Id, moduleParameterListItem.Identifier, dataBytes).ToBytes() : new PARZUWEISUNG_PSW2_B(parzuweisungPsw2Id, moduleParameterListItem.Identifier, dataBytes).ToBytes();
                    // The combined array is rebuilt for each record, with the new record's bytes
                    // placed after those gathered so far.
                    byte[] bytesNew = new byte[bytesAll.Length + bytes.Length];

                    bytesAll.CopyTo(bytesNew, 0);
                    bytes.CopyTo(bytesNew, bytesAll.Length);

                    bytesAll = bytesNew;
                }
            }

            return bytesAll;
        }

        /// <summary>
        /// Moves every byte from insertPosition to the end later in the file by the given length.
        /// It copies blocks of up to 4096 bytes, starting at the end and working back toward the
        /// insert point, so no block overwrites bytes that have not moved yet. Example: length
        /// 10000, insert at 1000, length 50. The first pass moves 5904–10000 to 5954, the next
        /// moves 1808–5904 to 1858, the last moves 1000–1808 to 1050, and then an empty buffer ends
        /// the loop.
        /// </summary>
        private static bool ExtendFileForInsert(Stream stream, long insertPosition, int length)
        {
            int bufferLength = 4096;
            byte[] buffer = new byte[bufferLength > stream.Length - insertPosition ? stream.Length - insertPosition : bufferLength];
            // The first source and target positions are computed from the old length, before
            // SetLength changes it.
            long position = stream.Length - buffer.Length;
            long newPosition = stream.Length - buffer.Length + length;

            // Growing the file first lets the last block be written past the old end.
            stream.SetLength(stream.Length + length);

            while (buffer.Length > 0)
            {
                stream.Position = position;
                stream.Read(buffer, 0, buffer.Length);

                stream.Position = newPosition;
                stream.Write(buffer, 0, buffer.Length);

                // The next block is at most the bytes still left between the insert point and the
                // block just copied; when that reaches zero, the loop ends.
                buffer = new byte[bufferLength > position - insertPosition ? position - insertPosition : bufferLength];
                position = position - buffer.Length;
                newPosition = newPosition - buffer.Length;
            }

            return false;
        }

        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            // A result present logs the new-parameter count; otherwise the exception message is
            // logged if there was one.
            UpdateModuleResult updateModuleResult = e.Result as UpdateModuleResult;

            if (updateModuleResult != null)
            {
                LogAppendLine(@"Updated module """ + Path.GetFileName(((UpdateModuleArgument)e.Argument).ModuleFilePath) + @""" with " + Common.Plural(updateModuleResult.NewParameterCount, "new parameter", false) + @".", LogSeverity.Info);
            }
            else if (e.Exception != null)
            {
                LogAppendLine(@"An error occurred while updating module """ + Path.GetFileName(((UpdateModuleArgument)e.Argument).ModuleFilePath) + @""": " + e.ExceptionMessage, LogSeverity.Error);
            }

            base.OnBackgroundWorkerPreCompleted(e);
        }
    }
}
