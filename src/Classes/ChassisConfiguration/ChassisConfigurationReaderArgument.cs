/*
 * Holds the path of a chassis configuration file and the folder in which the files it names are
 * looked up; that folder path always ends with a directory separator.
 */
namespace ElveBex.Classes.ChassisConfiguration {
    using ElveBex.Classes.FileReaders;
    
    public class ChassisConfigurationReaderArgument : BinaryFileReaderArgument {
        public string ChassisFolderPath { get; }
        
        public ChassisConfigurationReaderArgument(string chassisConfigurationFilePath) : 
                base(chassisConfigurationFilePath) {
            this.ChassisFolderPath = string.Format("{0}{1}", System.IO.Path.GetDirectoryName(chassisConfigurationFilePath), System.IO.Path.DirectorySeparatorChar);
        }
        
        /// <summary>
        /// For chassis "X1" and folder "/data/", the file is "/data/X1/X1_CONF.BAP" and the chassis
        /// folder "/data/X1/"; the folder argument must already end with a separator because it is
        /// concatenated directly.
        /// </summary>
        public ChassisConfigurationReaderArgument(string chassisName, string zendavoExpertDatenFolderPath) : 
                base(string.Format("{0}{1}{2}{1}_CONF.BAP", zendavoExpertDatenFolderPath, chassisName, System.IO.Path.DirectorySeparatorChar)) {
            this.ChassisFolderPath = string.Format("{0}{1}{2}", zendavoExpertDatenFolderPath, chassisName, System.IO.Path.DirectorySeparatorChar);
        }
    }
}
