/*
 * Keeps the last chassis configuration read by the component. Read clears the flag and queues a
 * run. When the run completes with a configuration result, the override stores it and sets the
 * flag before the base raises BackgroundWorkerPreCompleted, so those handlers already see the new
 * value.
 */
namespace ElveBex.Classes.ChassisConfiguration {
    using System.ComponentModel;
    using System.Windows.Forms;
    using ElveBex.Classes.BackgroundWorkers;
    
    public class ChassisConfigurationReaderComponent : ChassisConfigurationReader {
        private bool _isSetChassisConfiguration;
        
        [Category("ChassisConfiguration")]
        [Browsable(true)]
        [Description("The chassis configuration associated with the control.")]
        public ChassisConfiguration ChassisConfiguration { get; set; }
        
        /// <summary>
        /// True only after a completed read has stored a non-null configuration and no later Read
        /// has cleared the flag.
        /// </summary>
        [Browsable(false)]
        public bool IsSetChassisConfiguration {
            get {
                return (this._isSetChassisConfiguration && (this.ChassisConfiguration != null));
            }
        }
        
        /// <summary>
        /// Resets only the flag; ChassisConfiguration keeps its previous object.
        /// </summary>
        public void Clear() {
            this._isSetChassisConfiguration = false;
        }
        
        public void Read(string chassisConfigurationFilePath) {
            this.Clear();
            this.RunWorker(chassisConfigurationFilePath);
        }
        
        public void Read(string chassisName, string zendavoExpertDatenFolderPath) {
            this.Clear();
            this.RunWorker(chassisName, zendavoExpertDatenFolderPath);
        }
        
        /// <summary>
        /// A completion whose result is not a configuration result leaves the flag cleared.
        /// </summary>
        protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e) {
            if ((e.Result is ChassisConfigurationReaderResult)) {
                this.ChassisConfiguration = ((ChassisConfigurationReaderResult)(e.Result)).ChassisConfiguration;
                this._isSetChassisConfiguration = true;
            }
            base.OnBackgroundWorkerPreCompleted(e);
        }
    }
}
