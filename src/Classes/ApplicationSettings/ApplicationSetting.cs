/*
 * Holds one named setting whose Value falls back to DefaultValue until something non-null is
 * assigned. Registry marks it for saving, and NoLegacy keeps it from being read from the legacy
 * key.
 */
namespace ElveBex.Classes.ApplicationSettings
{
    public class ApplicationSetting
    {
        private object _value;

        public bool Registry { get; }
        public bool NoLegacy { get; }
        public string Name { get; }
        public object DefaultValue { get; }

        public object Value
        {
            // Assigning null clears the stored value, so the getter returns the default again.
            get { return _value ?? DefaultValue; }
            set { _value = value; }
        }

        public bool IsSetValue => _value != null;

        public ApplicationSetting(string name, object defaultValue, bool registry)
        {
            Name = name;
            DefaultValue = defaultValue;
            Registry = registry;
        }

        public ApplicationSetting(string name, object defaultValue, bool registry, bool noLegacy)
        {
            Name = name;
            DefaultValue = defaultValue;
            Registry = registry;
            NoLegacy = noLegacy;
        }

        public override string ToString()
        {
            // Prints "null" while unset, even though Value would return the default.
            return $"{Name} : {(IsSetValue ? (object)Value : "null")}";
        }
    }
}
