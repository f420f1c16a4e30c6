/*
 * Template for background path checks. A subclass creates the result, names the path type and
 * performs the check, while this class runs the check and logs the outcome. OnDoWork turns Check's
 * return value into the cancel flag. The completion handler reads the original path and
 * description back from the argument.
 */
using System;
using System.ComponentModel;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Components.Log;

namespace ElveBex.Classes.PathCheckers
{
    public abstract class PathChecker : BackgroundWorkerBase
    {
        protected abstract PathCheckerResult Result();
        protected abstract string PathType();
        protected abstract bool Check(PathCheckerArgument argument, PathCheckerResult result);
        
        [Category("Path")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("Gets or sets whether or not the control will error on empty paths.")]
        public bool AllowEmptyPath { get; set; }
        
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            var result = Result();
            var argument = (PathCheckerArgument)e.Argument;

            e.Cancel = Check(argument, result);
            e.Result = result;

            base.OnDoWork(e);
        }

        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                var argument = (PathCheckerArgument)e.Argument;
                if (e.Exception == null)
                {
                    var result = e.Result as PathCheckerResult;
                    // A non-null result.Path means success. Example: description "DATEN" with type
                    // "folder" logs Selected path to DATEN folder "...". A null description simply
                    // drops that word.
                    if (result != null && result.Path != null)
                        LogAppendLine("Selected path" + (PathType() != null ? " to " : string.Empty) + argument.Description + (argument.Description != null ? " " : string.Empty) + PathType() + (PathType() != null ? " " : string.Empty) + "\"" + ((PathCheckerResult)e.Result).Path + "\".", LogSeverity.Info);
                    else if (!AllowEmptyPath || argument.Path == null || argument.Path != string.Empty)
                        LogAppendLine("Could not open " + argument.Description + (argument.Description != null ? " " : string.Empty) + PathType() + " \"" + ((PathCheckerArgument)e.Argument).Path + "\". Please select a valid path.", LogSeverity.Error);
                }
                else
                    LogAppendLine("An error occurred while checking " + argument.Description + (argument.Description != null ? " " : string.Empty) + PathType() + (PathType() != null ? " " : string.Empty) + "path \"" + argument.Path + "\": " + e.ExceptionMessage, LogSeverity.Error);
            }
            base.OnBackgroundWorkerPreCompleted(e);
        }
    }
}
