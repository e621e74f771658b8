using Microsoft.Win32;

namespace TalnoNor.Manager
{
    /// <summary>
    /// Where a registry search found its text: in a value's data or in a value's name.
    /// </summary>
    public enum RegFindIn
    {
        Value,
        Property
    }

    /// <summary>
    /// One match of a RegistryManager search: the key, its full name, the value's name, the
    /// value's data (null for a name match) and where the text was found.
    /// </summary>
    public class RegFindValue
    {
        public RegFindValue(RegistryKey key, string keyName, string valueName, string value, RegFindIn findIn)
        {
            Key = key;
            KeyName = keyName;
            ValueName = valueName;
            Value = value;
            FindIn = findIn;
        }

        public RegistryKey Key { get; private set; }
        public string KeyName { get; private set; }
        public string ValueName { get; private set; }
        public string Value { get; private set; }
        public RegFindIn FindIn { get; private set; }
    }
}
