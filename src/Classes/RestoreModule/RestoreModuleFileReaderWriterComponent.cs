/*
 * Gives the background module restore a Restore entry point that only starts the worker.
 */
namespace ElveBex.Classes.RestoreModule
{
	public class RestoreModuleFileReaderWriterComponent : RestoreModule
	{
		public void Restore(string chassisFolderPath, string swtIndex, string moduleName)
		{
			RunWorker(chassisFolderPath, swtIndex, moduleName);
		}
	}
}
