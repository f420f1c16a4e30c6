/*
 * Lists the modules of one chassis folder on a background worker by parsing file names whose
 * extension starts with C and continues in hexadecimal. OnDoWork hands a fresh result to Read,
 * whose return value becomes the cancel flag. The completion handler logs the module count or an
 * error.
 */
using System;
using System.ComponentModel;
using System.IO;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Components.Log;

namespace ElveBex.Classes.Modules
{
    public class ModuleListReader : BackgroundWorkerBase
    {
        public void RunWorker(string chassisFolderPath)
        {
            RunWorker(new ModuleListReaderArgument(chassisFolderPath));
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            var result = new ModuleListReaderResult();
            var argument = (ModuleListReaderArgument)e.Argument;

            e.Cancel = Read(argument, result);
            e.Result = result;

            base.OnDoWork(e);
        }

        /// <summary>
        /// Creates the list before scanning, so a cancelled run leaves a partly filled list. The
        /// list is sorted by ModuleListItem's own comparison.
        /// </summary>
        protected bool Read(ModuleListReaderArgument argument, ModuleListReaderResult result)
        {
            result.ModuleList = new ModuleList();

            // Check all the files with a .C?? extension
            foreach (var path in Directory.GetFiles(argument.ChassisFolderPath, "*.C??"))
            {
                if (CancellationPending) return true;

                // Worked example: "abc.C1F" splits into "abc" and "C1F", and "1F" parses as hex
                // 31, giving module "ABC" with identifier 31. Names with extra dots are skipped,
                // as are extensions with nothing, or no hex digits, after their first character.
                var filenameInfo = Path.GetFileName(path).Split('.');

                int identifier;
                if (filenameInfo.Length == 2 && int.TryParse(filenameInfo[1].Substring(1), System.Globalization.NumberStyles.HexNumber, null, out identifier))
                    result.ModuleList.Add(new ModuleListItem(filenameInfo[0].ToUpperInvariant(), identifier));
            }

            result.ModuleList.Sort();

            return false;
        }

        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            // The chassis name is taken as the last folder of ChassisFolderPath, which relies on a
            // trailing separator. For ...\ABC\, GetDirectoryName drops the separator and
            // GetFileName then returns "ABC".
            if (!e.Cancelled)
            {
                if (e.Exception != null)
                    LogAppendLine("An error occurred while reading the list of modules for chassis \"" + Path.GetFileName(Path.GetDirectoryName(((ModuleListReaderArgument)e.Argument).ChassisFolderPath)) + "\": " + e.ExceptionMessage, LogSeverity.Error);
                else
                {
                    var result = e.Result as ModuleListReaderResult;
                    if (result != null)
                        if (result.ModuleList.Count > 0)
                            LogAppendLine("Loaded chassis \"" + Path.GetFileName(Path.GetDirectoryName(((ModuleListReaderArgument)e.Argument).ChassisFolderPath)) + "\" with " + Common.Plural(result.ModuleList.Count, "module") + ".", LogSeverity.Info);
                        else
                            LogAppendLine("No modules found for chassis \"" + Path.GetFileName(Path.GetDirectoryName(((ModuleListReaderArgument)e.Argument).ChassisFolderPath)) + "\".", LogSeverity.Error);
                }
            }

            base.OnBackgroundWorkerPreCompleted(e);
        }
    }
}
