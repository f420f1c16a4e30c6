namespace ElveBex.Classes.FilterModules
{
    using Modules;
    using ElveBex.Classes.FileReaders;

    /// <summary>
    /// This class represents the result for a <see cref="ModuleListFilterByTraceFileReader"/>.
    /// </summary>
    public class ModuleListFilterByTraceFileReaderResult
        : MultiBinaryFileReaderResult
    {
        #region Public properties

        /// <summary>
        /// Gets or sets the best matching module list.
        /// </summary>
        public string BestMatch { get; set; }

        /// <summary>
        /// Gets or sets the module list.
        /// </summary>
        public ModuleList ModuleList { get; set; } = new ModuleList();

        #endregion
    }
}
