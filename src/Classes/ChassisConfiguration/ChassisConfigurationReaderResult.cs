/*
 * Carries the parsed ChassisConfiguration out of the reader; ReadBytes sets it only after a
 * complete, valid read.
 */
namespace ElveBex.Classes.ChassisConfiguration {
    using ElveBex.Classes.FileReaders;
    
    public class ChassisConfigurationReaderResult : BinaryFileReaderResult {
        public ChassisConfiguration ChassisConfiguration { get; set; }
    }
}
