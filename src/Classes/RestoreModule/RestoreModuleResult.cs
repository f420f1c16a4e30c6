/*
 * Empty result type. Its presence on completion marks a successful restore.
 */
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.RestoreModule
{
	public class RestoreModuleResult : BackgroundWorkerResult
	{
	}
}
