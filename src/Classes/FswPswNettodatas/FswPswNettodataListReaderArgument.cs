/*
 * Carries only the trace file path, which it hands unchanged to the TextFileReader base argument.
 */
using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.FswPswNettodatas
{
    public class FswPswNettodataListReaderArgument : TextFileReaderArgument
    {
        public FswPswNettodataListReaderArgument(string traceFilePath) : base(traceFilePath)
        { }
    }
}
