/*
 * Runs as a background worker that restores a module file in a chassis folder from its
 * ".elvebex_backup" copy and deletes that copy. Afterwards it restores the SWTPSW table file for
 * the given index, but only when that table's backup is the sole backup left in the folder. The
 * outcome is logged when the worker completes.
 */
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Components.Log;
using System;
using System.ComponentModel;
using System.IO;

namespace ElveBex.Classes.RestoreModule
{
	public class RestoreModule : BackgroundWorkerBase
	{
		protected RestoreModuleResult Result()
		{
			return new RestoreModuleResult();
		}

		/// <summary>
		/// The folder path is joined to file names by plain concatenation, so it must end with a
		/// directory separator.
		/// </summary>
		public void RunWorker(string chassisFolderPath, string swtIndex, string moduleName)
		{
			RunWorker(new RestoreModuleArgument(chassisFolderPath, swtIndex, moduleName));
		}

		protected override void OnDoWork(DoWorkEventArgs e)
		{
			RestoreModuleResult result = Result();

			RestoreModuleArgument argument = (RestoreModuleArgument)e.Argument;

			// ReadWrite returns false on every path, so e.Cancel stays false. If a file call
			// throws, the method leaves before e.Result is set.
			e.Cancel = ReadWrite(argument, result);
			e.Result = result;

			base.OnDoWork(e);
		}

		static bool ReadWrite(RestoreModuleArgument argument, RestoreModuleResult result)
		{
			// Copies the backup over the module, then deletes the backup. File.Delete does nothing
			// when the file is already missing.
			if (System.IO.File.Exists(argument.ChassisFolderPath + argument.ModuleName + ".elvebex_backup"))
			{
				System.IO.File.Copy(argument.ChassisFolderPath + argument.ModuleName + ".elvebex_backup", argument.ChassisFolderPath + argument.ModuleName, true);
			}

			System.IO.File.Delete(argument.ChassisFolderPath + argument.ModuleName + ".elvebex_backup");

			string[] backups = System.IO.Directory.GetFiles(argument.ChassisFolderPath, "*.elvebex_backup");

			// Restores the table only when exactly one backup remains and it matches the expected
			// name. For example, index "3" pads to SWTPSW03.DAT.elvebex_backup. In every other
			// case the table file is left untouched.
			if (backups.Length == 0)
				return false;
			else if (backups.Length > 1)
				return false;
			else if (backups[0] != argument.ChassisFolderPath + "SWTPSW" + argument.SwtIndex.PadLeft(2, '0') + ".DAT.elvebex_backup")
				return false;

			System.IO.File.Copy(argument.ChassisFolderPath + "SWTPSW" + argument.SwtIndex.PadLeft(2, '0') + ".DAT.elvebex_backup", argument.ChassisFolderPath + "SWTPSW" + argument.SwtIndex.PadLeft(2, '0') + ".DAT", true);

			System.IO.File.Delete(argument.ChassisFolderPath + "SWTPSW" + argument.SwtIndex.PadLeft(2, '0') + ".DAT.elvebex_backup");

			return false;
		}

		/// <summary>
		/// A RestoreModuleResult marks success. Otherwise the exception message is logged. In both
		/// cases the module name is read back from the completed event's argument.
		/// </summary>
		protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
		{
			if (e.Result is RestoreModuleResult)
				LogAppendLine("Restored module backup \"" + ((RestoreModuleArgument)e.Argument).ModuleName + "\".", LogSeverity.Info);
			else if (e.Exception != null)
				LogAppendLine("An error occurred while restoring module backup \"" + ((RestoreModuleArgument)e.Argument).ModuleName + "\": " + e.ExceptionMessage, LogSeverity.Error);

			base.OnBackgroundWorkerPreCompleted(e);
		}
	}
}
