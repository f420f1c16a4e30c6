/*
 * Reads an AT text file line by line into an AtList on a background worker, then logs how many
 * entries it loaded. RunWorker builds the argument from a folder and a name. The FileReader base
 * opens the file and calls ReadText, and the completion hook runs after the read.
 */
using System;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.FileReaders;
using ElveBex.Components.Log;

namespace ElveBex.Classes.Daten
{
	public class AtListReader : TextFileReader
	{

		#region Read

		protected override FileReaderResult Result()
		{
			return new AtListReaderResult();
		}

		public void RunWorker(string chassisFolderPath, string atName)
		{
			RunWorker(new AtListReaderArgument(chassisFolderPath, atName));
		}

		/// <summary>
		/// Returns true only when cancellation is seen between lines, which the base turns into a
		/// cancelled result with no list assigned; false means the whole file was read.
		/// </summary>
		protected override bool ReadText(TextStreamReader streamReader, FileReaderArgument argument, FileReaderResult result)
		{
			var atList = new AtList();

			string data;

			while ((data = streamReader.ReadLine()) != null)
			{
				if (CancellationPending) { return true; }

				atList.Add(data);
			}

			// It must be at least one line
			if (atList.Count == 0)
			{
				throw new Exception("Invalid syntax. Not a valid AT file.");
			}

			((AtListReaderResult)result).AtList = atList;

			return false;
		}

		#endregion


		#region Events

		/// <summary>[BackgroundWorker Thread]</summary>
		protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
		{
			var result = e.Result as AtListReaderResult;
			if (result != null)
			{
				var argument = (AtListReaderArgument)e.Argument;

				// Write log
				LogAppendLine("Loaded " + Common.Plural(result.AtList.Count, "entry", "entries") + " from AT file \"" + argument.FilePath + "\".", LogSeverity.Info);
			}

			// Base background worker stuff
			base.OnBackgroundWorkerPreCompleted(e);
		}

		#endregion

	}

}
