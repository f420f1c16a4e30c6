namespace ElveBex.Forms
{
    /// <summary>
    /// Asked when no chassis configuration lies beside a DATEN file: OK disassembles without
    /// keyword names, Cancel lets the user select a configuration file.
    /// </summary>
    public class NoChassisConfigurationFileFound : MessageDialog
    {
        public NoChassisConfigurationFileFound()
            : base("No chassis configuration file found", "No chassis configuration file was found beside the DATEN file. Disassemble it without keyword names, or select a chassis configuration file?", "Disassemble", "Select...")
        {
        }
    }
}
