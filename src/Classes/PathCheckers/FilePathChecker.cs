/*
 * Checks on a background worker that a path names an existing file, leaving the logging to
 * PathChecker.
 */
using System.IO;
using ElveBex.Classes.BackgroundWorkers;

namespace ElveBex.Classes.PathCheckers
{
    public class FilePathCheckerResult : PathCheckerResult {}
    public class FilePathChecker : PathChecker
    {
        /// <summary>
        /// Supplies the result object that PathChecker.OnDoWork passes to Check.
        /// </summary>
        protected override PathCheckerResult Result()
        {
            return new FilePathCheckerResult();
        }
        public void RunWorker(string path)
        {
            RunWorker(new FilePathCheckerArgument(path));
        }

        public void RunWorker(string path, string description)
        {
            RunWorker(new FilePathCheckerArgument(path, description));
        }

        protected override string PathType()
        {
            return "file";
        }

        /// <summary>
        /// Sets result.Path to the absolute path only for an existing file. Otherwise it stays
        /// null, which PathChecker logs as a failure. Never reports cancellation.
        /// </summary>
        protected override bool Check(PathCheckerArgument argument, PathCheckerResult result)
        {
            if (!string.IsNullOrEmpty(argument.Path) && File.Exists(argument.Path))
                result.Path = Path.GetFullPath(argument.Path);

            return false;
        }
    }
}
