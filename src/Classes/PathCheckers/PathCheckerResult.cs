/*
 * Result of a path check. Path stays null when the check fails.
 */
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.PathCheckers
{
    public abstract class PathCheckerResult : BackgroundWorkerResult
    {
        public string Path { get; set; }
    }
}
