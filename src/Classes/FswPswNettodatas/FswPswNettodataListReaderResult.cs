using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.FswPswNettodatas
{
    /// <summary>
    /// After a read, exactly one of these lists is set and the other stays null.
    /// </summary>
    public class FswPswNettodataListReaderResult : TextFileReaderResult
    {
        public FswPswFunctionList FswPswFunctionList { get; set; } // For FSW/PSW trace files

        public NettodataList NettodataList { get; set; } // For nettodata trace files
    }
}
