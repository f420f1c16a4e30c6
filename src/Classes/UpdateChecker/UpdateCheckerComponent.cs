/*
 * Decides whether to run an online update check or reuse the results of the last one, and logs a
 * warning when a newer application version or translations file is known. Read restores the stored
 * check state. The completion handler of an online check overwrites that state and announces from
 * it.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Components.Log;

namespace ElveBex.Classes.UpdateChecker
{
    public class UpdateCheckerComponent : UpdateChecker
    {
        /// <summary>
        /// This property, LastCheckedVersion and LastCheckedTranslations hold the state that Read
        /// restores and the completion handler rewrites.
        /// </summary>
        [Browsable(false)]
        public DateTime LastCheckForNewerVersion { get; set; }
        
        [Browsable(false)]
        public string LastCheckedVersion { get; set; }
        
        [Browsable(false)]
        public DateTime LastCheckedTranslations { get; set; }

        public void Read(bool checkForNewerVersion, DateTime lastCheckForNewerVersion, string lastCheckedVersion, DateTime lastCheckedTranslations, DateTime currentTranslations)
        {
            if (checkForNewerVersion)
            {
                LastCheckForNewerVersion = lastCheckForNewerVersion;
                LastCheckedVersion = lastCheckedVersion;
                LastCheckedTranslations = lastCheckedTranslations;

                var checkDateDifference = DateTime.Now.Subtract(lastCheckForNewerVersion);
                var assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
                var checkedVersion = GetVersion(LastCheckedVersion) ?? new Version(0, 0, 0, 0);

                // Days counts whole days, so an online check runs only after at least four days,
                // and a DateTime.MinValue last check always triggers one. Otherwise the stored
                // values are used, and the translations notice also needs a known local date.
                if (checkDateDifference.Days > 3)
                    RunWorker(currentTranslations);
                else
                {
                    if (checkedVersion > assemblyVersion)
                        NewerVersionAvailable();
                    else if (currentTranslations > DateTime.MinValue)
                        if (lastCheckedTranslations > currentTranslations)
                            NewerTranslationsAvailable();
                }
            }
            else
            {
                // When checking is off, the stored time and version are cleared, while
                // LastCheckedTranslations keeps its value.
                LastCheckForNewerVersion = DateTime.MinValue;
                LastCheckedVersion = string.Empty;
            }
        }

        private void NewerVersionAvailable()
        {
            // Only reached when the stored version exceeds the assembly version, so GetVersion
            // cannot return null here. ToString(3) shows the first three parts.
            Components.Log.Log.AppendLine("A newer version of " + AssemblyInfo.Product + " is available (" + GetVersion(LastCheckedVersion).ToString(3) + ").", LogSeverity.Warning, "http://forum.example/elvebex", LogPathType.Url);
        }

        private void NewerTranslationsAvailable()
        {
            Components.Log.Log.AppendLine(string.Format("An updated translations file is available ({0:yyyy-MM-dd}).", LastCheckedTranslations), LogSeverity.Warning, "http://forum.example/elvebex", LogPathType.Url);
        }
		
        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
        {
            // The check time is stamped even when the check failed or was cancelled.
            LastCheckForNewerVersion = DateTime.Now;

            var result = e.Result as UpdateCheckerResult;
            if (result != null)
            {
                if (result.Version != null)
                    LastCheckedVersion = result.Version.ToString();
				// Overwritten even when no date line was found. In that case it becomes
				// DateTime.MinValue, and no translations notice follows.
				LastCheckedTranslations = result.TranslationLastModified;
			}

            var assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
            var checkedVersion = GetVersion(LastCheckedVersion) ?? new Version(0, 0, 0, 0);

            if (checkedVersion > assemblyVersion)
                NewerVersionAvailable();
            else if (LastCheckedTranslations > ((UpdateCheckerArgument)e.Argument).CurrentTranslations)
                NewerTranslationsAvailable();

            base.OnBackgroundWorkerPreCompleted(e);
        }
    }
}
