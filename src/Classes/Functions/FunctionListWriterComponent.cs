/*
 * Offers one Write call that passes its settings straight to FunctionListWriter.RunWorker, which
 * wraps them in a FunctionListWriterArgument.
 */
namespace ElveBex.Classes.Functions
{
    using FileWriters;

    public class FunctionListWriterComponent : FunctionListWriter
    {
        public void Write(string path, FunctionList functionList, ListWriter.SortModes sortMode, string chassis, string module, bool showEcuData, bool showOptions, bool showTranslations)
        {
            RunWorker(path, functionList, sortMode, chassis, module, showEcuData, showOptions, showTranslations);
        }
    }
}
