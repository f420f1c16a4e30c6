/*
 * Background worker result that hands back a settable ModuleList.
 */
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.Modules
{
    public class ModuleListReaderResult : BackgroundWorkerResult
    {
        public ModuleList ModuleList { get; set; }
    }
}
