/*
 * Tags a path argument as naming a file; both constructors forward to the base and add no state.
 */
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.PathCheckers
{
    public class FilePathCheckerArgument : PathCheckerArgument
    {
        public FilePathCheckerArgument(string path) : base(path)
        {
        }

        public FilePathCheckerArgument(string path, string description) : base(path, description)
        {
        }
    }
}
