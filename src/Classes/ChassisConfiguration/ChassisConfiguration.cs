/*
 * Holds the keyword index and file names that ChassisConfigurationReader accepted for one chassis;
 * a name stays null when no valid entry was read.
 */
namespace ElveBex.Classes.ChassisConfiguration {
    public class ChassisConfiguration {
        public string SwtIndex { get; set; }
        
        public string ZstName { get; set; }
        
        public string CvtName { get; set; }
        
        public string SgetName { get; set; }
        
        public string ZcsutName { get; set; }
        
        public string SgvtName { get; set; }
        
        public string AtName { get; set; }
    }
}
