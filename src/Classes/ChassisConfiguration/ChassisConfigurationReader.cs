/*
 * Parses a chassis configuration DATEN file into a ChassisConfiguration on the background worker.
 * DatenBuffer groups the bytes into records. Records in the first section become field
 * definitions, and each later record is decoded against them into a typed field. A recognised
 * field names a file, or for SWTINDEX_S a keyword index, and is kept only when the files it refers
 * to exist in the chassis folder. A file with no definition section or no usable keyword index is
 * rejected with an exception.
 */
namespace ElveBex.Classes.ChassisConfiguration {
    using System;
    using ElveBex.Classes.BackgroundWorkers;
    using ElveBex.Classes.Daten;
    using ElveBex.Classes.Daten.Definitions;
    using ElveBex.Classes.Daten.Fields;
    using ElveBex.Classes.FileReaders;
    
    public class ChassisConfigurationReader : BinaryFileReader {
        /// <summary>
        /// Creates the result type that ReadBytes casts its result argument to; another type would
        /// make that cast throw.
        /// </summary>
        protected override FileReaderResult Result() {
            return new ChassisConfigurationReaderResult();
        }
        
        /// <summary>
        /// Reads a configuration file given by its full path; the file's directory becomes the
        /// chassis folder.
        /// </summary>
        public void RunWorker(string chassisConfigurationFilePath) {
            this.RunWorker(new ChassisConfigurationReaderArgument(chassisConfigurationFilePath));
        }
        
        /// <summary>
        /// Builds the file path from the chassis name and the DATEN folder, in the layout set by
        /// ChassisConfigurationReaderArgument.
        /// </summary>
        public void RunWorker(string chassisName, string zendavoExpertDatenFolderPath) {
            this.RunWorker(new ChassisConfigurationReaderArgument(chassisName, zendavoExpertDatenFolderPath));
        }
        
        /// <summary>
        /// Returns true when it stops because cancellation is pending, leaving the result unset,
        /// and false after a full read. A record that is still incomplete when the stream ends is
        /// dropped.
        /// </summary>
        protected override bool ReadBytes(System.IO.Stream stream, FileReaderArgument argument, FileReaderResult result) {
            bool firstSection = true;
            int b;
            DatenBuffer buffer = null;
            DatenDefinitions definition = new DatenDefinitions();
            ChassisConfiguration chassisConfiguration = new ChassisConfiguration();
            string chassisFolderPath = ((ChassisConfigurationReaderArgument)(argument)).ChassisFolderPath;
            while (((b = stream.ReadByte()) > -1)) {
                if (this.CancellationPending) {
                    return true;
                }
                // With no record open, the current byte starts a new DatenBuffer; otherwise the
                // byte goes to the open buffer, and Read returning true marks the record complete.
                if ((buffer != null)) {
                    if (buffer.Read(((byte)(b)))) {
                        if (firstSection) {
                            // BuildDefinition fills the definition and also returns whether the
                            // definition section continues, so its first false switches every
                            // later record to field decoding.
                            firstSection = DatenDefinitionBuilder.BuildDefinition(buffer.Bytes, definition);
                        }
                        else {
                            DatenField field = DatenFieldBuilder.BuildField(buffer.Bytes, definition);
                            // A later record of the same type overwrites an earlier accepted
                            // value; empty names and "-" are ignored.
                            if ((field is SWTINDEX_S)) {
                                SWTINDEX_S swtindex_s = ((SWTINDEX_S)(field));
                                // The index is accepted only when all three data files exist, with
                                // the index left-padded with zeros to two digits: for index "7"
                                // the names are SWTASW07.DAT, SWTFSW07.DAT and SWTPSW07.DAT.
                                // chassisFolderPath ends with a separator, so plain concatenation
                                // forms each path.
                                if ((!string.IsNullOrEmpty(swtindex_s.SwtIndex) 
                                            && ((swtindex_s.SwtIndex != "-") 
                                            && (System.IO.File.Exists(chassisFolderPath + "SWTASW" + swtindex_s.SwtIndex.PadLeft(2, '0') + ".DAT") 
                                            && (System.IO.File.Exists(chassisFolderPath + "SWTFSW" + swtindex_s.SwtIndex.PadLeft(2, '0') + ".DAT") 
                                            && System.IO.File.Exists(chassisFolderPath + "SWTPSW" + swtindex_s.SwtIndex.PadLeft(2, '0') + ".DAT")))))) {
                                    // Stored as read, unlike the file names below, which are
                                    // upper-cased.
                                    chassisConfiguration.SwtIndex = swtindex_s.SwtIndex;
                                }
                            }
                            else {
                                if ((field is ZST_S)) {
                                    ZST_S zst_s = ((ZST_S)(field));
                                    if ((!string.IsNullOrEmpty(zst_s.ZstName) 
                                                && ((zst_s.ZstName != "-") && System.IO.File.Exists(chassisFolderPath + zst_s.ZstName)))) {
                                        // The existence check uses the name as read, and only the
                                        // stored copy is upper-cased.
                                        chassisConfiguration.ZstName = zst_s.ZstName.ToUpperInvariant();
                                    }
                                }
                                else {
                                    if ((field is CVT_S)) {
                                        CVT_S cvt_s = ((CVT_S)(field));
                                        if ((!string.IsNullOrEmpty(cvt_s.CvtName) 
                                                    && ((cvt_s.CvtName != "-") && System.IO.File.Exists(chassisFolderPath + cvt_s.CvtName)))) {
                                            chassisConfiguration.CvtName = cvt_s.CvtName.ToUpperInvariant();
                                        }
                                    }
                                    else {
                                        if ((field is SGET_S)) {
                                            SGET_S sget_s = ((SGET_S)(field));
                                            if ((!string.IsNullOrEmpty(sget_s.SgetName) 
                                                        && ((sget_s.SgetName != "-") && System.IO.File.Exists(chassisFolderPath + sget_s.SgetName)))) {
                                                chassisConfiguration.SgetName = sget_s.SgetName.ToUpperInvariant();
                                            }
                                        }
                                        else {
                                            if ((field is ZCSUT_S)) {
                                                ZCSUT_S zcsut_s = ((ZCSUT_S)(field));
                                                if ((!string.IsNullOrEmpty(zcsut_s.ZcsutName) 
                                                            && ((zcsut_s.ZcsutName != "-") 
                                                            && System.IO.File.Exists(chassisFolderPath + zcsut_s.ZcsutName)))) {
                                                    chassisConfiguration.ZcsutName = zcsut_s.ZcsutName.ToUpperInvariant();
                                                }
                                            }
                                            else {
                                                if ((field is SGVT_S)) {
                                                    SGVT_S sgvt_s = ((SGVT_S)(field));
                                                    if ((!string.IsNullOrEmpty(sgvt_s.SgvtName) 
                                                                && ((sgvt_s.SgvtName != "-") && System.IO.File.Exists(chassisFolderPath + sgvt_s.SgvtName)))) {
                                                        chassisConfiguration.SgvtName = sgvt_s.SgvtName.ToUpperInvariant();
                                                    }
                                                }
                                                else {
                                                    if ((field is AT_S)) {
                                                        AT_S at_s = ((AT_S)(field));
                                                        if ((!string.IsNullOrEmpty(at_s.AtName) && ((at_s.AtName != "-") 
                                                                        && System.IO.File.Exists(chassisFolderPath + at_s.AtName)))) {
                                                            chassisConfiguration.AtName = at_s.AtName.ToUpperInvariant();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Clearing the buffer lets the next byte open a new record.
                        buffer = null;
                    }
                }
                else {
                    buffer = new DatenBuffer(((byte)(b)));
                }
            }
            // Still being in the first section means no field records followed; an empty
            // definition means the data had no usable definition records.
            if ((firstSection || (definition.Count == 0))) {
                throw new Exception("Invalid syntax. Not a valid DATEN file.");
            }
            // The keyword index is the one mandatory entry; the other names may stay null.
            if ((chassisConfiguration.SwtIndex == null)) {
                throw new Exception("Invalid keyword index in chassis configuration file.");
            }
            ((ChassisConfigurationReaderResult)(result)).ChassisConfiguration = chassisConfiguration;
            return false;
        }
    }
}
