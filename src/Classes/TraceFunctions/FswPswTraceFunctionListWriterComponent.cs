/*
 * Exposes a Write method that starts the FSW/PSW trace list writer's background run for a target
 * path and a tree node collection.
 */
using ElveBex.Components.TraceEditor;

namespace ElveBex.Classes.TraceFunctions
{
    public class FswPswTraceFunctionListWriterComponent : FswPswTraceFunctionListWriter
    {
        public void Write(string path, TraceTreeNodeCollection treeNodes)
        {
            RunWorker(path, treeNodes);
        }
    }
}
