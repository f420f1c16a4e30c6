/*
 * Reads a binary DATEN keyword file byte by byte and collects its SWT_EINTRAG_WS records into a
 * KeywordList. The file must start with a run of definition records, which are fed to
 * DatenDefinitionBuilder until it reports that section over. Data records follow, and
 * DatenFieldBuilder turns them into fields using the collected definitions. The completion handler
 * logs how many keywords of which list type were loaded.
 */
using System;
using System.ComponentModel;
using System.IO;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Daten;
using ElveBex.Classes.Daten.Definitions;
using ElveBex.Classes.Daten.Fields;
using ElveBex.Classes.FileReaders;
using ElveBex.Components.Log;

namespace ElveBex.Classes.Keywords
{
    public class KeywordListReader : BinaryFileReader
    {
        /// <summary>
        /// Supplies the result type that ReadBytes and the completion handlers cast to.
        /// </summary>
        protected override FileReaderResult Result()
        {
            return new KeywordListReaderResult();
        }

        /// <summary>
        /// Selects which keyword file is read. The member name also becomes part of the file name
        /// built by KeywordListReaderArgument.
        /// </summary>
        public enum KeywordListTypes { Fsw, Psw, Asw }

        public void RunWorker(string chassisFolderPath, string swtIndex, KeywordListTypes keywordListType)
        {
            RunWorker(new KeywordListReaderArgument(chassisFolderPath, swtIndex, keywordListType));
        }

        protected override bool ReadBytes(Stream stream, FileReaderArgument argument, FileReaderResult result)
        {
            // True while definition records are still expected. It switches to false once
            // BuildDefinition returns false, and it never switches back.
            var commandId1Flag = true;
            // Null between records. A non-null buffer is a record that is still being filled.
            var shortByteSequences = (DatenBuffer)null;

            var definitions = new DatenDefinitions();

            var keywordList = new KeywordList();

            int byteValue;
            while ((byteValue = stream.ReadByte()) > -1)
            {
                // Check if the BackgroundWorker was cancelled
                if (CancellationPending) return true;

                // The first byte after a completed record starts a new DatenBuffer. Each following
                // byte goes to Read until it reports the record complete, and the buffer is then
                // dropped. A record still incomplete at the end of the stream is discarded without
                // error.
                if (shortByteSequences != null)
                {
                    if (shortByteSequences.Read((byte)byteValue))
                    {
                        if (commandId1Flag)
                            commandId1Flag = DatenDefinitionBuilder.BuildDefinition(shortByteSequences.Bytes, definitions);
                        else
                        {
                            var datenField = DatenFieldBuilder.BuildField(shortByteSequences.Bytes, definitions);

                            // Every other field type is ignored.
                            if (datenField is SWT_EINTRAG_WS)
                            {
                                var swtEintrag = (SWT_EINTRAG_WS)datenField;
                                keywordList.Add(new KeywordListItem(swtEintrag));
                            }
                        }

                        shortByteSequences = null;
                    }
                }
                else
                    shortByteSequences = new DatenBuffer((byte)byteValue);


            }

            // A stream that ended while still in the definition phase, or that produced no
            // definitions, is rejected as not being a DATEN file.
            if (commandId1Flag || definitions.Count == 0)
                throw new Exception("Invalid syntax. Not a valid DATEN file.");

            ((KeywordListReaderResult)result).KeywordList = keywordList;
            
            return false;
        }

        /// <summary>
        /// Logs a warning, not an error, when the file parsed but held no keywords. Only the file
        /// name is shown, not the full path.
        /// </summary>
        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            var result = e.Result as KeywordListReaderResult;
            if (result != null)
            {
                if (result.KeywordList.Count > 0)
                    LogAppendLine("Loaded " + Common.Plural(result.KeywordList.Count, KeywordListTypeToString(((KeywordListReaderArgument)e.Argument).KeywordListType)) + " from \"" + Path.GetFileName(((KeywordListReaderArgument)e.Argument).FilePath) + "\".", LogSeverity.Info);
                else
                    LogAppendLine("No " + Common.Plural(KeywordListTypeToString(((KeywordListReaderArgument)e.Argument).KeywordListType)) + " found in \"" + Path.GetFileName(((KeywordListReaderArgument)e.Argument).FilePath) + "\".", LogSeverity.Warning);
            }

            base.OnBackgroundWorkerPreCompleted(e);
        }

        private static string KeywordListTypeToString(KeywordListTypes keywordListType)
        {
            switch (keywordListType)
            {
                case KeywordListTypes.Fsw:
                    return "function keyword";
                case KeywordListTypes.Psw:
                    return "parameter keyword";
                case KeywordListTypes.Asw:
                    return "option keyword";
                default:
                    return "keyword";
            }
        }
    }
}
