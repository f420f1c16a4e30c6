/*
 * Adds the function list to the common writer settings (path, sort mode, chassis, module, and the
 * ECU data, options and translation switches) so FunctionListWriter can read it back from its
 * argument.
 */
namespace ElveBex.Classes.Functions
{
    using FileWriters;

    public class FunctionListWriterArgument : NestedListWriterArgument
    {
        public FunctionList FunctionList { get; }

        public FunctionListWriterArgument(string path, FunctionList functionList, ListWriter.SortModes sortMode, string chassis, string module, bool showEcuData, bool showOptions, bool showTranslations)
            : base(path, sortMode, chassis, module, showEcuData, showOptions, showTranslations)
        {
            FunctionList = functionList;
        }
    }
}
