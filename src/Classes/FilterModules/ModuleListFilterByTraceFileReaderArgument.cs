using ElveBex.Classes.FileReaders;
using ElveBex.Classes.FswPswNettodatas;
using ElveBex.Classes.Keywords;
using ElveBex.Classes.Modules;

namespace ElveBex.Classes.FilterModules
{
    /// <summary>
    /// This class represents the <see cref="MultiBinaryFileReaderArgument" />
    /// for a <see cref="ModuleListFilterByTraceFileReader" />.
    /// </summary>
    public class ModuleListFilterByTraceFileReaderArgument : MultiBinaryFileReaderArgument
    {
        #region Public properties

        /// <summary>
        /// Gets the path of chassis folder.
        /// </summary>
        public string ChassisFolderPath { get; }

        /// <summary>
        /// Gets the module list.
        /// </summary>
        public ModuleList ModuleList { get; }

        /// <summary>
        /// Gets the function keywords.
        /// </summary>
        public KeywordList FunctionKeywords { get; }

        /// <summary>
        /// Gets the parameter keywords.
        /// </summary>
        public KeywordList ParameterKeywords { get; }

        /// <summary>
        /// Gets the FswPsw function list.
        /// </summary>
        public FswPswFunctionList FswPswFunctionList { get; }

        /// <summary>
        /// Gets the nettodata list.
        /// </summary>
        public NettodataList NettodataList { get; }

        #endregion

        #region Public methods

        /// <summary>
        /// Stores each argument exactly as given, with no null checks. A null list reaches the
        /// worker unchanged, and the worker reads these objects rather than copies made here.
        /// </summary>
        public ModuleListFilterByTraceFileReaderArgument(
            string chassisFolderPath,
            ModuleList moduleList,
            KeywordList functionKeywords,
            KeywordList parameterKeywords,
            FswPswFunctionList fswPswList,
            NettodataList nettodataList)
        {
            ChassisFolderPath = chassisFolderPath;
            ModuleList = moduleList;
            FunctionKeywords = functionKeywords;
            ParameterKeywords = parameterKeywords;
            FswPswFunctionList = fswPswList;
            NettodataList = nettodataList;
        }

        #endregion
    }
}
