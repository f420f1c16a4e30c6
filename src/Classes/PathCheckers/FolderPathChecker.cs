/*
 * Checks on a background worker that a path names an existing folder, and returns it with a
 * trailing separator. Keyword and module reading depend on that separator when they build file
 * paths and chassis names.
 */
using System.IO;
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.PathCheckers
{
    public class FolderPathCheckerResult : PathCheckerResult {}
    public class FolderPathChecker : PathChecker
    {
        protected override PathCheckerResult Result()
        {
            return new FolderPathCheckerResult();
        }
        public void RunWorker(string path)
        {
            RunWorker(new FolderPathCheckerArgument(path));
        }

        public void RunWorker(string path, string description)
        {
            RunWorker(new FolderPathCheckerArgument(path, description));
        }

        protected override string PathType()
        {
            return "folder";
        }

        /// <summary>
        /// A missing or empty path leaves result.Path null, and PathChecker logs it as a path that
        /// could not be opened.
        /// </summary>
        protected override bool Check(PathCheckerArgument argument, PathCheckerResult result)
        {
            if (string.IsNullOrEmpty(argument.Path) || !Directory.Exists(argument.Path))
                return false;

            // Add an ending backslash if there is none to the directory name
            result.Path = argument.Path[argument.Path.Length - 1] != Path.DirectorySeparatorChar ? string.Format("{0}{1}", argument.Path, Path.DirectorySeparatorChar) : Path.GetFullPath(argument.Path);

            return false;
        }
    }
}
