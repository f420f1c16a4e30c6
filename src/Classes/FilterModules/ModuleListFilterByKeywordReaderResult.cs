/*
 * Result of a keyword filter run, starting with an empty module list that the reader fills.
 */
using ElveBex.Classes.FileReaders;
using ElveBex.Classes.Keywords;
using ElveBex.Classes.Modules;

namespace ElveBex.Classes.FilterModules
{
    public class ModuleListFilterByKeywordReaderResult : MultiBinaryFileReaderResult
    {
        public ModuleList ModuleList { get; } = new ModuleList();
    }
}
