/*
 * Keeps a list of named settings with defaults and saves those flagged Registry either to an .ini
 * file beside the executing assembly or under a per-user registry key. Load reads the ini file
 * when it exists and matches at least one setting, and otherwise reads the registry. Save writes
 * to one store and, if that works, clears the other, so a save moves settings between stores.
 * ChangeToPortable and ChangeToRegistry only take effect on the next Save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace ElveBex.Classes.ApplicationSettings
{
    public class ApplicationSettings : List<ApplicationSetting>
    {
        /// <summary>
        /// Static, so one ChangeToRegistry call affects Save on every instance; nothing here sets
        /// it back to false.
        /// </summary>
        private static bool _changeToRegistry;

        public void AddValue(string name, object defaultValue, bool registry)
        {
            Add(new ApplicationSetting(name, defaultValue, registry));
        }

        public void AddValue(string name, object defaultValue, bool registry, bool noLegacy)
        {
            Add(new ApplicationSetting(name, defaultValue, registry, noLegacy));
        }

        /// <summary>
        /// Throws when no setting has this exact name; SingleOrDefault also throws when two
        /// settings share it.
        /// </summary>
        public bool SetValue(string name, object value)
        {
            var setting = this.SingleOrDefault(item => item.Name == name);

            if (setting == null)
                throw new Exception($"Application setting \"{name}\" does not exist");

            setting.Value = value;

            return setting.Value != setting.DefaultValue;
        }

        /// <summary>
        /// Matches on the name and on the runtime type of the current value, set or default, so an
        /// int setting requested as string throws here rather than at the cast.
        /// </summary>
        private object GetValue(string name, Type type)
        {
            var setting = this.SingleOrDefault(item => item.Name == name && item.Value.GetType() == type);

            if (setting == null)
                throw new Exception($"Application setting \"{name}\" does not exist or is not of type \"{type.Name}\"");

            return setting.Value;
        }

        public string GetValueString(string name)
        {
            return (string)GetValue(name, typeof(string));
        }

        public int GetValueInteger(string name)
        {
            return (int)GetValue(name, typeof(int));
        }

        public bool GetValueBoolean(string name)
        {
            return (bool)GetValue(name, typeof(bool));
        }

        /// <summary>
        /// The enum is stored as its member name. Example: "Binary" with typeof(NumeralSystems)
        /// gives 2; a null, unknown or differently cased name gives 0.
        /// </summary>
        public int GetValueEnum(string name, Type type)
        {
            var enumName = (string)GetValue(name, typeof(string));

            if (type.IsEnum == false)
                throw new Exception($"Application setting \"{name}\" is not of type enumeration (\"{type.Name}\")");

            return (enumName != null && Enum.IsDefined(type, enumName)) ? (int)Enum.Parse(type, enumName) : 0;
        }

        /// <summary>
        /// An ini file with no matching line, such as the empty one left by ChangeToPortable or
        /// Reset, makes ReadFromIniFile return false, so values come from the registry.
        /// </summary>
        public void Load()
        {
            if (UseIniFile() == false || ReadFromIniFile() == false)
                ReadFromRegistry();
        }

        /// <summary>
        /// The other store is deleted only after a successful write, so a failed save leaves the
        /// old store usable.
        /// </summary>
        public void Save()
        {
            if (_changeToRegistry || UseIniFile() == false)
            {
                if (WriteToRegistry())
                    DeleteIniFile();
            }
            else
            {
                if (WriteToIniFile())
                    DeleteRegistry();
            }
        }

        /// <summary>
        /// Leaves an empty ini file behind, so the next Save goes to the ini file unless
        /// ChangeToRegistry was called.
        /// </summary>
        public static void Reset()
        {
            ResetRegistry();
            ResetIniFile();
        }

        /// <summary>
        /// An existing ini file is kept. Otherwise the empty new file makes Load fall back to the
        /// registry, and the next Save moves those values into the ini file.
        /// </summary>
        public static void ChangeToPortable()
        {
            ResetIniFile(true);
        }

        public static void ChangeToRegistry()
        {
            _changeToRegistry = true;
        }

        /// <summary>
        /// Tries the current key first and the legacy key only when that key is missing. Settings
        /// already set in memory, for example by a partly read ini file, are not overwritten. An
        /// exception stops reading silently.
        /// </summary>
        private void ReadFromRegistry()
        {
            RegistryKey key = null;

            try
            {
                // Load settings from legacy keys for backwards compatibility
                bool newKeyExists = true;
                if ((key = Registry.CurrentUser.OpenSubKey(@"Software\" + AssemblyInfo.Company + @"\" + AssemblyInfo.Product)) == null)
                {
                    key = Registry.CurrentUser.OpenSubKey(@"Software\miletix software\" + AssemblyInfo.Product);
                    newKeyExists = false;
                }

                if (key == null)
                    return;

                foreach (var setting in this)
                {
                    if (setting.Registry && !setting.IsSetValue && setting.Value != null && (!setting.NoLegacy || newKeyExists))
                    {
                        var item = key.GetValue(setting.Name);

                        if (item != null)
                        {
                            // The default's type decides what is accepted: a string setting needs
                            // a string; a bool setting takes "True"/"False" text or a DWORD, where
                            // nonzero means true; an int setting needs a DWORD.
                            if (setting.Value is string)
                            {
                                if (item is string)
                                    setting.Value = (string)item;
                            }
                            else if (setting.Value is bool)
                            {
                                if (item is string)
                                {
                                    if (bool.TryParse((string)item, out var result))
                                        setting.Value = result;
                                }
                                else if (item is int)
                                {
                                    setting.Value = (int)item != 0;
                                }
                            }
                            else
                            {
                                if (setting.Value is int && item is int)
                                    setting.Value = (int)item;
                            }
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }
            finally
            {
                key?.Close();
            }
        }

        private bool WriteToRegistry()
        {
            RegistryKey key = null;

            try
            {
                key = Registry.CurrentUser.CreateSubKey(@"Software\" + AssemblyInfo.Company + @"\" + AssemblyInfo.Product);
                if (key == null)
                    return false;

                foreach (var setting in this.Where(item => item.Registry && item.Value != null))
                    key.SetValue(setting.Name, setting.Value);

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                key?.Close();
            }
        }

        /// <summary>
        /// Each deletion has its own try, so one failure does not stop the rest. A parent key is
        /// deleted only when it has no subkeys left.
        /// </summary>
        private static void ResetRegistry()
        {
            // Legacy miletix software key
            RegistryKey key = null;

            try { if ((key = Registry.CurrentUser.OpenSubKey(@"Software\miletix software\" + AssemblyInfo.Product)) != null) Registry.CurrentUser.DeleteSubKeyTree(@"Software\miletix software\" + AssemblyInfo.Product); } catch { /* Ignored */ }
            finally { key?.Close(); }
            try { if ((key = Registry.CurrentUser.OpenSubKey(@"Software\miletix software")) != null && key.SubKeyCount == 0) Registry.CurrentUser.DeleteSubKeyTree(@"Software\miletix software"); } catch { /* Ignored */ }
            finally { key?.Close(); }

            // Current miletix key
            try { if ((key = Registry.CurrentUser.OpenSubKey(@"Software\" + AssemblyInfo.Company + @"\" + AssemblyInfo.Product)) != null) Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + AssemblyInfo.Company + @"\" + AssemblyInfo.Product); } catch { /* Ignored */ }
            finally { key?.Close(); }
            try { if ((key = Registry.CurrentUser.OpenSubKey(@"Software\" + AssemblyInfo.Company)) != null && key.SubKeyCount == 0) Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + AssemblyInfo.Company); } catch { /* Ignored */ }
            finally { key?.Close(); }
        }

        private static void DeleteRegistry()
        {
            ResetRegistry();
        }

        /// <summary>
        /// Splits each line at the first '=' only, so values may contain '='. Duplicate setting
        /// names make SingleOrDefault throw, and the method then returns false.
        /// </summary>
        private bool ReadFromIniFile()
        {
            try
            {
                bool loadedIniFile = false;

                foreach (var setting in File.ReadAllLines(GetIniFilePath(), Encoding.GetEncoding(1252)))
                {
                    var assignment = setting.Split(new[] { '=' }, 2);

                    if (assignment.Length != 2)
                        continue;

                    var name = assignment[0].Trim();
                    var section = this.SingleOrDefault(item => item.Name == name);

                    if (section?.Value == null || section.Registry == false)
                        continue;

                    var trimmed = assignment[1].Trim();
                    // Trim can strip a space that Regex.Escape wrote as "\ ". Example: "abc " is
                    // saved as "abc\ ", trimmed to "abc\", gets its space back here and unescapes
                    // to "abc ". Without this, Regex.Unescape would fail on the lone trailing
                    // backslash.
                    if ((trimmed.Length - trimmed.TrimEnd('\\').Length) % 2 == 1)
                        trimmed += " ";
                    var value = Regex.Unescape(trimmed);

                    // For a bool, any text other than "true" in any case gives false; for an int,
                    // unparsable text keeps the current value.
                    if (section.Value is string)
                        section.Value = value;
                    else if (section.Value is bool)
                        section.Value = value.ToLower() == "true";
                    else
                    {
                        if (section.Value is int)
                        {
                            if (int.TryParse(value, out var result))
                                section.Value = result;
                        }
                    }

                    loadedIniFile = true;
                }

                return loadedIniFile;
            }
            catch
            {
                return false;
            }
        }

        private bool WriteToIniFile()
        {
            try
            {
                // Bools are written as "True"/"False" through ToString; ReadFromIniFile reverses
                // the escaping.
                var assignments = this.Where(applicationSetting => applicationSetting.Registry && applicationSetting.Value != null)
                    .Select(applicationSetting => applicationSetting.Name + " = " + Regex.Escape(applicationSetting.Value.ToString())).ToArray();

                File.WriteAllLines(GetIniFilePath(), assignments.ToArray(), Encoding.GetEncoding(1252));

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// File.Create truncates an existing file, so without onlyIfNotExists this empties the ini
        /// file.
        /// </summary>
        private static void ResetIniFile(bool onlyIfNotExists = false)
        {
            var file = GetIniFilePath();

            try
            {
                if (onlyIfNotExists && File.Exists(file))
                    return;

                File.Create(file).Dispose();
            }
            catch { /* Ignored */ }
        }

        private static void DeleteIniFile()
        {
            var file = GetIniFilePath();

            try
            {
                if (!File.Exists(file))
                    return;

                File.Delete(file);
            }
            catch { /* Ignored */ }
        }

        /// <summary>
        /// Example: an assembly at C:\App\Tool.exe uses C:\App\Tool.ini.
        /// </summary>
        private static string GetIniFilePath()
        {
            var exeFile = Assembly.GetExecutingAssembly().Location;
            return Path.Combine(Path.GetDirectoryName(exeFile) ?? string.Empty, $"{Path.GetFileNameWithoutExtension(exeFile)}.ini");
        }

        private static bool UseIniFile()
        {
            return File.Exists(GetIniFilePath());
        }
    }
}
