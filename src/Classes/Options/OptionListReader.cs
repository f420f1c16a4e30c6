/*
 * Reads a DATEN file byte by byte on a background worker and turns it into a list of options
 * grouped by function and parameter. Each byte read while no record is open starts a DatenBuffer,
 * and the following bytes feed it until it reports the record complete. Records are taken as
 * definitions until DatenDefinitionBuilder.BuildDefinition returns false, and every later record
 * is built into a field using those definitions. The finished OptionFunctionList is placed in the
 * result object, and completion logs how many options were found. OptionListReaderComponent also
 * keeps that list on the component.
 */
using System;
using System.IO;
using System.ComponentModel;

using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.FileReaders;
using ElveBex.Classes.Daten;
using ElveBex.Classes.Daten.Definitions;
using ElveBex.Classes.Daten.Fields;
using ElveBex.Components.Log;

namespace ElveBex.Classes.Options
{
    public class OptionListReaderArgument : BinaryFileReaderArgument
    {
        #region Constructor
        /// <summary>
        /// The file path is a plain string concatenation, so chassisFolderPath must already end
        /// with a directory separator for the name to land inside the folder.
        /// </summary>
        public OptionListReaderArgument(string chassisFolderPath, string cvtName) : base(chassisFolderPath + cvtName) { }
        #endregion
    }

    public class OptionListReaderResult : BinaryFileReaderResult
    {
        public OptionFunctionList OptionList { get; set; }
    }

    public class OptionListReader : BinaryFileReader
    {
        protected override FileReaderResult Result()
        {
            return new OptionListReaderResult();
        }

        #region RunWorker
        public void RunWorker(string chassisFolderPath, string cvtName)
        {
            RunWorker(new OptionListReaderArgument(chassisFolderPath, cvtName));
        }
        #endregion

        #region DoWork -> ReadBytes
        protected override bool ReadBytes(Stream stream, FileReaderArgument argument, FileReaderResult result)
        {
            // Most recent AUFTRAGSAUSDRUCK_A value, attached to every later FSW_PSW_WW entry until
            // another one replaces it; it stays null if none has appeared, and GRUPPE_S does not
            // reset it.
            byte[] amtn_a = null;

            // True while records are still read as definitions; the first false from
            // BuildDefinition switches the reader to fields for the rest of the file.
            bool readDefinition = true;
            // Set by INDIVID_S and cleared by GRUPPE_S; while it is set, AUFTRAGSAUSDRUCK_A and
            // FSW_PSW_WW fields are ignored.
            bool isIndividual = false;

            int b;
            DatenBuffer buffer = null;
            DatenDefinitions definitions = new DatenDefinitions();
            OptionFunctionList optionList = new OptionFunctionList();

            while ((b = stream.ReadByte()) > -1)
            {
                // On cancellation the method returns true instead of the false of a completed
                // read, without storing an option list in the result.
                if (CancellationPending)
                {
                    return true;
                }

                if (buffer != null)
                {
                    // Read returns true once the record is complete, and only then is the buffer
                    // interpreted and released so that the next byte opens a new one.
                    if (buffer.Read((byte)b))
                    {
                        if (readDefinition)
                        {
                            readDefinition = DatenDefinitionBuilder.BuildDefinition(buffer.Bytes, definitions);
                        }
                        else
                        {
                            DatenField field = DatenFieldBuilder.BuildField(buffer.Bytes, definitions);

                            if (field is GRUPPE_S)
                            {
                                isIndividual = false;
                            }
                            else if (field is INDIVID_S)
                            {
                                isIndividual = true;
                            }
                            else if (!isIndividual)
                            {
                                if (field is AUFTRAGSAUSDRUCK_A)
                                {
                                    amtn_a = ((AUFTRAGSAUSDRUCK_A)field).AuftragsAusdruck;
                                }
                                else if (field is FSW_PSW_WW)
                                {
                                    FSW_PSW_WW fswPswWw = (FSW_PSW_WW)field;
                                    // The parameter is merged into its function entry, and
                                    // repeated function/parameter pairs append their option bytes
                                    // instead of creating duplicates.
                                    optionList.Add(fswPswWw.Function, fswPswWw.Parameter, amtn_a);
                                }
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

            // A file counts as invalid if it ends while still in definition mode or if it yielded
            // no definitions at all.
            if (readDefinition || definitions.Count == 0)
            {
                throw new Exception("Invalid syntax. Not a valid DATEN file.");
            }

            ((OptionListReaderResult)result).OptionList = optionList;

            return false;
        }
        #endregion

        #region DoWorkCompleted
        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            OptionListReaderResult optionListReaderResult = e.Result as OptionListReaderResult;
            if (optionListReaderResult != null)
            {
                // Logs an info line with the number of function entries, or a warning when the
                // list is empty, naming only the file part of the path.
                if (optionListReaderResult.OptionList.Count > 0)
                {
                    LogAppendLine("Loaded " + Common.Plural(optionListReaderResult.OptionList.Count, "option") + " from \"" + Path.GetFileName(((OptionListReaderArgument)e.Argument).FilePath) + "\".", LogSeverity.Info);
                }
                else
                {
                    LogAppendLine("No " + Common.Plural(0, "option") + " found in \"" + Path.GetFileName(((OptionListReaderArgument)e.Argument).FilePath) + "\".", LogSeverity.Warning);
                }
            }
            base.OnBackgroundWorkerPreCompleted(e);
        }
        #endregion
    }

    /// <summary>
    /// Keeps the last option list read so that callers, for example a designer-bound control, can
    /// reach it after the worker finishes.
    /// </summary>
    public class OptionListReaderComponent : OptionListReader
    {
        #region OptionList
        [Category("KeywordList"), Browsable(true), Description("The keyword list associated with the control.")]
        public OptionFunctionList OptionList { get; set; }

        /// <summary>
        /// Set only when a read completes with a result, so that IsSetOptionList reports false
        /// again after Clear, even though OptionList still holds the previous list.
        /// </summary>
        private bool _isSetOptionList;

        [Browsable(false)]
        public bool IsSetOptionList => _isSetOptionList && OptionList != null;
        #endregion

        #region Clear
        /// <summary>
        /// Hides the base Clear and resets only the flag, leaving OptionList in place until a new
        /// result overwrites it.
        /// </summary>
        public new void Clear()
        {
            _isSetOptionList = false;
        }
        #endregion

        #region Read
        /// <summary>
        /// Clears the flag before starting the worker, so IsSetOptionList stays false until this
        /// read finishes.
        /// </summary>
        public new void Read(string chassisFolderPath, string cvtName)
        {
            Clear();

            RunWorker(chassisFolderPath, cvtName);
        }
        #endregion

        #region DoWorkCompleted
        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            OptionListReaderResult optionListReaderResult = e.Result as OptionListReaderResult;
            if (optionListReaderResult != null)
            {
                // The list is stored before the base handler runs, so the logging and any later
                // completion handling already see the new OptionList.
                OptionList = optionListReaderResult.OptionList;
                _isSetOptionList = true;
            }
            base.OnBackgroundWorkerPreCompleted(e);
        }
        #endregion
    }
}
