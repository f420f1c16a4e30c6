/*
 * Holds the fixed inputs for a module restore: the chassis folder path, which must end in a
 * separator, the SWT index as text, and the module file name.
 */
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.RestoreModule
{
	public class RestoreModuleArgument : BackgroundWorkerArgument
	{
		public string ChassisFolderPath { get; }

		public string SwtIndex { get; }

		public string ModuleName { get; }

		public RestoreModuleArgument(string chassisFolderPath, string swtIndex, string moduleName)
		{
			ChassisFolderPath = chassisFolderPath;
			SwtIndex = swtIndex;
			ModuleName = moduleName;
		}
	}
}
