/*
 * Runs one background job over several files that share one result. OnDoWork gets the paths from
 * the subclass and calls Read for each with its zero-based index. It stops at the first Read that
 * returns true, then calls AfterReadAll and stores the result.
 */
using System.ComponentModel;
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.FileReaders
{
    public abstract class MultiFileReader : BackgroundWorkerBase
    {
        protected abstract MultiFileReaderResult Result();

        protected abstract string[] GetFilePaths(MultiFileReaderArgument argument);

        protected abstract bool Read(int index, string filePath, MultiFileReaderArgument argument, MultiFileReaderResult result);

        protected abstract void AfterReadAll(MultiFileReaderArgument argument, MultiFileReaderResult result);

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            MultiFileReaderResult result = Result();
            MultiFileReaderArgument argument = (MultiFileReaderArgument)e.Argument;
            string[] filePaths = GetFilePaths((MultiFileReaderArgument)e.Argument);
            for (int i = 0; i < filePaths.Length; i++)
            {
                e.Cancel = Read(i, filePaths[i], argument, result);
                // After the loop the cancel flag holds the last Read's value, which is true only
                // when the loop broke early.
                if (e.Cancel) break;
            }
            // AfterReadAll runs even after a cancel or with an empty path list, so it must handle
            // a partly filled result.
            AfterReadAll(argument, result);
            e.Result = result;
            base.OnDoWork(e);
        }
    }

	public abstract class MultiFileReaderArgument : BackgroundWorkerArgument
	{
		protected MultiFileReaderArgument() : base()
		{
		}
	}

	public abstract class MultiFileReaderResult : BackgroundWorkerResult
	{
		protected MultiFileReaderResult() : base()
		{
		}
	}
}
