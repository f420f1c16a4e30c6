/*
 * Base class for background jobs that write one file. OnDoWork creates the subclass's result,
 * calls Write, uses Write's return value as the cancel flag and stores the result. On completion,
 * any recorded exception is logged with the path.
 */
using System.ComponentModel;
using System.IO;
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.FileWriters
{
    public abstract class FileWriter : BackgroundWorkerBase
    {
        protected abstract FileWriterResult Result();

        protected abstract bool Write(FileWriterArgument argument, FileWriterResult result);

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            FileWriterResult result = Result();
            FileWriterArgument argument = (FileWriterArgument)e.Argument;
            e.Cancel = Write(argument, result);
            // A cancelled write leaves partial output, so the file is removed; the stream is
            // already closed because Write's finally block ran, and File.Delete does nothing if
            // the file is absent.
            if (e.Cancel) File.Delete(argument.FilePath);
            e.Result = result;
            base.OnDoWork(e);
        }

        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            if (e.Exception != null)
                LogAppendLine($"An error occurred while writing \"{((FileWriterArgument)e.Argument).FilePath}\": {e.ExceptionMessage}", Components.Log.LogSeverity.Error);
            base.OnBackgroundWorkerPreCompleted(e);
        }
    }

	public abstract class FileWriterArgument : BackgroundWorkerArgument
	{
		public string FilePath { get; }
		protected FileWriterArgument(string filepath)
		{
			FilePath = filepath;
		}
	}

	public abstract class FileWriterResult : BackgroundWorkerResult
	{
		protected FileWriterResult() : base()
		{
		}
	}
}
