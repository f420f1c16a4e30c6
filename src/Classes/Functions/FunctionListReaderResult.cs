/*
 * Holds the function list a read produces, beside the base result.
 */
namespace ElveBex.Classes.Functions
{
    using FileReaders;

    public class FunctionListReaderResult : BinaryFileReaderResult
    {
        public FunctionList FunctionList { get; set; }
    }
}
