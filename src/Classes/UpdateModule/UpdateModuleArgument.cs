/*
 * Packs the inputs for an update run and derives both file paths from the chassis folder. The PSW
 * file name is SWTPSW, then the index zero-padded to two characters, then .DAT, so index "5" gives
 * SWTPSW05.DAT. The folder is joined without a separator, so it needs its own trailing one.
 */
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Components.TraceEditor;

namespace ElveBex.Classes.UpdateModule
{
    public class UpdateModuleArgument : BackgroundWorkerArgument
    {
        public UpdateModuleArgument(string chassisFolderPath, string swtIndex, string moduleName, TraceTreeNodeCollection treeNodes, Keywords.KeywordList parameterKeyWordList)
        {
            PswFilePath = chassisFolderPath + @"SWTPSW" + swtIndex.PadLeft(2, '0') + @".DAT";
            ModuleFilePath = chassisFolderPath + moduleName;

            TreeNodes = treeNodes;
            ParameterKeyWordList = parameterKeyWordList;
        }

        public string PswFilePath { get; }
        public string ModuleFilePath { get; }
        public TraceTreeNodeCollection TreeNodes { get; }
        public Keywords.KeywordList ParameterKeyWordList { get; }
    }
}
