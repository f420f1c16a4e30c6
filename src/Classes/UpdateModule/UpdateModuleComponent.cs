/*
 * Adds an Update method that starts the module update on the background worker with the folder,
 * index, module name, tree nodes and keyword list.
 */
namespace ElveBex.Classes.UpdateModule
{
    public class UpdateModuleComponent : UpdateModule
    {
        public void Update(string chassisFolderPath, string swtIndex, string moduleName, Components.TraceEditor.TraceTreeNodeCollection treeNodes, Keywords.KeywordList parameterKeyWordList)
        {
            RunWorker(chassisFolderPath, swtIndex, moduleName, treeNodes, parameterKeyWordList);
        }
    }
}
