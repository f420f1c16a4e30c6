/*
 * Base class for background jobs that update one file in place. OnDoWork creates the subclass's
 * result object and runs ReadWrite with the worker argument. It turns ReadWrite's return value
 * into the cancel flag and stores the result even when cancelled. On completion, any recorded
 * exception is logged with the file path.
 */
using System.ComponentModel;
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.FileReaderWriters
{
    public abstract class FileReaderWriter : BackgroundWorkerBase
    {
        protected abstract FileReaderWriterResult Result();

        protected abstract bool ReadWrite(FileReaderWriterArgument argument, FileReaderWriterResult result);

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            FileReaderWriterResult result = Result();
            FileReaderWriterArgument argument = (FileReaderWriterArgument)e.Argument;
            // Subclasses return true to cancel; the argument must be a FileReaderWriterArgument or
            // the cast throws.
            e.Cancel = ReadWrite(argument, result);
            e.Result = result;
            base.OnDoWork(e);
        }

        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            if (e.Exception != null)
                LogAppendLine($"An error occurred while updating \"{((FileReaderWriterArgument)e.Argument).FilePath}\": {e.ExceptionMessage}", Components.Log.LogSeverity.Error);
            base.OnBackgroundWorkerPreCompleted(e);
        }
    }

	public abstract class FileReaderWriterArgument : BackgroundWorkerArgument
    {
        public string FilePath { get; }
        protected FileReaderWriterArgument(string filePath) { FilePath = filePath; }
    }

	public abstract class FileReaderWriterResult : BackgroundWorkerResult
    {
        protected FileReaderWriterResult() : base() { }
    }
}
