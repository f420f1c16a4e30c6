/*
 * A component form of the difference list writer: Write hands the path, list, sort mode, chassis,
 * module and display flags straight to RunWorker.
 */
namespace ElveBex.Classes.Differences
{
    using FileWriters;

    public class DifferenceFunctionListWriterComponent : DifferenceFunctionListWriter
    {
        public void Write(string path, DifferenceFunctionList differenceFunctionList, ListWriter.SortModes sortMode, string chassis, string module, bool showEcuData, bool showOptions, bool showTranslations)
        {
            RunWorker(path, differenceFunctionList, sortMode, chassis, module, showEcuData, showOptions, showTranslations);
        }
    }
}
