/*
 * Carries a chassis folder path, fixed in the constructor, as the argument for a background worker
 * run.
 */
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.Modules
{
    public class ModuleListReaderArgument : BackgroundWorkerArgument
    {
        public string ChassisFolderPath { get; }
        
        public ModuleListReaderArgument(string zendavoExpertChassisFolderPath)
        {
            ChassisFolderPath = zendavoExpertChassisFolderPath;
        }
    }
}
