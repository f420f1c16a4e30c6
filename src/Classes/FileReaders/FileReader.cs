/*
 * Base class for background jobs that read one file. OnDoWork asks the subclass for an empty
 * result and calls Read with the worker argument. It sets the cancel flag from Read's return value
 * and stores the result whether or not the read was cancelled. On completion, an error naming the
 * file path is logged when an exception was recorded.
 */
using System.ComponentModel;
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.FileReaders
{
    public abstract class FileReader : BackgroundWorkerBase
    {
        protected abstract FileReaderResult Result();

        protected abstract bool Read(FileReaderArgument argument, FileReaderResult result);

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // A fresh result object is made per run, so nothing carries over between runs.
            FileReaderResult result = Result();
            FileReaderArgument argument = (FileReaderArgument)e.Argument;
            e.Cancel = Read(argument, result);
            e.Result = result;
            base.OnDoWork(e);
        }

        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            if (e.Exception != null) LogAppendLine($"An error occurred while reading \"{((FileReaderArgument)e.Argument).FilePath}\": {e.ExceptionMessage}", Components.Log.LogSeverity.Error);
            base.OnBackgroundWorkerPreCompleted(e);
        }
    }

	public abstract class FileReaderArgument : BackgroundWorkerArgument
	{
        public string FilePath { get; }
        
        protected FileReaderArgument(string filePath) : base() { FilePath = filePath; }
    }

	public abstract class FileReaderResult : BackgroundWorkerResult
	{
        protected FileReaderResult() : base() { }
    }
}
