/*
 * Carries the count of new parameters collected in a run, along with a PSW list that starts empty.
 */
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.UpdateModule
{
    public class UpdateModuleResult : BackgroundWorkerResult
    {
        public int NewParameterCount { get; set; }
        public PswList PswList { get; } = new PswList();
    }
}
