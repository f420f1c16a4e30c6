/*
 * Runs an AT list read in the background and keeps its result: Read clears the set flag and starts
 * the worker, and completion stores the resulting AtList and marks it set.
 */
using System.ComponentModel;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.FileReaders;
using ElveBex.Components.Log;

namespace ElveBex.Classes.Daten
{
	public class AtListReaderComponent : AtListReader
	{

		#region Properties

		[Category("AtList"), Browsable(true), Description("The AT list associated with the control.")]
		public AtList AtList { get; set; }

		private bool _isSetAtList;

		/// <summary>
		/// True only after a completed read delivered a result and AtList is still non-null.
		/// </summary>
		[Browsable(false)]
		public bool IsSetAtList { get { return (_isSetAtList && AtList != null); } }

		#endregion


		#region Read

		public void Read(string chassisFolderPath, string atName)
		{
			// Cleared before the worker starts, so an earlier list doesn't count as this read's
			// result.
			_isSetAtList = false;
			RunWorker(chassisFolderPath, atName);
		}

		#endregion


		#region Events

		/// <summary>[BackgroundWorker Thread]</summary>
		protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
		{
			// A null result or one of another type leaves AtList unchanged and the flag false.
			var result = e.Result as AtListReaderResult;
			if (result != null)
			{
				AtList = result.AtList;
				_isSetAtList = true;
			}

			// Base background worker stuff
			base.OnBackgroundWorkerPreCompleted(e);

		}

		#endregion

	}

}
