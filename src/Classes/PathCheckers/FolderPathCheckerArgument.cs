/*
 * Tags a path argument as naming a folder; only its type, not its data, distinguishes it from the
 * file variant.
 */
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.PathCheckers
{
    public class FolderPathCheckerArgument : PathCheckerArgument
    {
        public FolderPathCheckerArgument(string path) : base(path)
        {
        }

        public FolderPathCheckerArgument(string path, string description) : base(path, description)
        {
        }
    }
}
