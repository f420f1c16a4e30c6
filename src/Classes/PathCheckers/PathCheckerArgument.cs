/*
 * Holds a path and an optional description, both read-only and set once at construction, for the
 * file and folder argument types.
 */
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.PathCheckers
{
    public abstract class PathCheckerArgument : BackgroundWorkerArgument
    {
        public string Path { get; }
        public string Description { get; }

        /// <summary>
        /// Without a description, Description stays null.
        /// </summary>
        protected PathCheckerArgument(string path) : this(path, null)
        {
        }

        protected PathCheckerArgument(string path, string description)
        {
            Path = path;
            Description = description;
        }
    }
}
