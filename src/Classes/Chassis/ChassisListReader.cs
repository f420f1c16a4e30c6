/*
 * Scans the subfolders of a DATEN folder on a background worker and builds a chassis list from the
 * file names inside them. RunWorker wraps the folder path in a ChassisListReaderArgument. OnDoWork
 * passes that argument and a fresh result to Read, and Read's return value becomes the cancel
 * flag. The completion handler then logs the outcome, reading the folder path back from the
 * argument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Components.Log;

namespace ElveBex.Classes.Chassis
{
    /// <summary>
    /// Carries the DATEN folder path to the worker and on to the completion handler, which casts
    /// e.Argument back to this type.
    /// </summary>
    public class ChassisListReaderArgument : BackgroundWorkerArgument
    {
        public string ZendavoExpertDatenPath { get; }
        
        public ChassisListReaderArgument(string zendavoExpertDatenPath) 
        {
            ZendavoExpertDatenPath = zendavoExpertDatenPath;
        }
    }
    /// <summary>
    /// Holds the list built by Read. It stays null when the scan is cancelled, because the list is
    /// stored only after every folder has been scanned.
    /// </summary>
    public class ChassisListReaderResult : BackgroundWorkerResult
    {
        public ChassisList ChassisList { get; set; }
    }
    
    public class ChassisListReader : BackgroundWorkerBase
    {
        public void RunWorker(string zendavoExpertDatenPath)
        {
            RunWorker(new ChassisListReaderArgument(zendavoExpertDatenPath));
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            var result = new ChassisListReaderResult();
            var argument = (ChassisListReaderArgument)e.Argument;

            e.Cancel = Read(argument, result);
            e.Result = result;
            
            base.OnDoWork(e);
        }

        /// <summary>
        /// Returns true only when cancellation was requested, leaving result.ChassisList unset.
        /// Otherwise it stores the list and returns false. Directory errors, such as a missing
        /// DATEN folder, are not caught here.
        /// </summary>
        protected bool Read(ChassisListReaderArgument argument, ChassisListReaderResult result)
        {
            var chassisList = new ChassisList();

            // Check all the directories in the ZENDAVO Expert DATEN directory
            foreach (var path in Directory.GetDirectories(argument.ZendavoExpertDatenPath))
            {
                // Build a RegEx to check the nominal chassis name and all the sub chassis files (ending with "AT" + ".ZUS")
                var re = new Regex("^((?<chassis>" + Regex.Escape(Path.GetFileName(path).ToUpperInvariant()) + ")_CONF\\.BAP|(?<subchassis>.+)AT\\.ZUS)$");

                var chassis = (string)null;
                // Sub chassis names keep the order in which Directory.GetFiles returns the files.
                // A folder without its own _CONF.BAP file is dropped, along with any sub chassis
                // found in it.
                var subChassis = new List<string>();

                // Check all the files in the sub directory
                foreach (var file in Directory.GetFiles(path))
                {
                    // Cancellation is polled between files, not between folders.
                    if (CancellationPending)
                        return true;

                    // Get the uppercase filename
                    var filename = Path.GetFileName(file).ToUpperInvariant();

                    // Use the RegEx to check a match with the nominal chassis name or any of the other sub chassis
                    var match = re.Match(filename);
                    // Worked example for subfolder "abc": "ABC_CONF.BAP" sets chassis to "ABC",
                    // "ABC1AT.ZUS" adds "ABC1", and "ABC.TXT" matches neither branch. The folder
                    // name is escaped, so any regex characters in it are matched literally.
                    if (match.Success)
                    {
                        if (!string.IsNullOrEmpty(match.Groups["chassis"].Value))
                            chassis = match.Groups["chassis"].Value;
                        else if (!string.IsNullOrEmpty(match.Groups["subchassis"].Value))
                            subChassis.Add(match.Groups["subchassis"].Value);
                    }
                }

                // If the nominal chassis name was found, add the chassis and the sub chassis to the chassis list
                if (chassis != null)
                    chassisList.Add(new ChassisListItem(chassis, subChassis));
            }

            result.ChassisList = chassisList;
            
            return false;
        }

        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            // A cancelled scan logs nothing. An empty list is logged as an error, since a folder
            // with no matching _CONF.BAP files yields no entries. The singular and plural passed
            // to Common.Plural are the same word.
            if (!e.Cancelled)
            {
                if (e.Exception != null)
                    LogAppendLine("An error occurred while reading the list of chassis for ZENDAVO Expert DATEN folder \"" + ((ChassisListReaderArgument)e.Argument).ZendavoExpertDatenPath + "\": " + e.ExceptionMessage, LogSeverity.Error);
                else
                {
                    var result = e.Result as ChassisListReaderResult;
                    if (result != null)
                        if (result.ChassisList.Count > 0)
                            LogAppendLine("Loaded ZENDAVO Expert DATEN folder \"" + ((ChassisListReaderArgument)e.Argument).ZendavoExpertDatenPath + "\" with " + Common.Plural(result.ChassisList.Count, "chassis", "chassis") + ".", LogSeverity.Info);
                        else
                            LogAppendLine("No chassis found for ZENDAVO Expert DATEN folder \"" + ((ChassisListReaderArgument)e.Argument).ZendavoExpertDatenPath + "\". Make sure the path is correct.", LogSeverity.Error);
                }
            }

            base.OnBackgroundWorkerPreCompleted(e);
        }
    }
}
