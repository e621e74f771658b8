using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace TalnoNor.Manager
{
    /// <summary>
    /// Searches registry keys recursively for a text in value names or in string value data.
    /// </summary>
    public class RegistryManager
    {
        /// <summary>
        /// Only RegFind fills this list and nothing here clears it, so results build up across
        /// calls.
        /// </summary>
        private List<RegFindValue> RegFindValueList = new List<RegFindValue>();

        /// <summary>
        /// Depth-first search that returns every match, with at most one entry per value. A match
        /// in string data is reported as Value and takes precedence; otherwise a name match is
        /// reported as Property. Comparison is ordinal and ignores case. REG_EXPAND_SZ data is
        /// compared unexpanded, so a text like "%SystemRoot%" is matched literally. Non-string data
        /// (DWORD, binary, multi-string) can match only by name.
        /// </summary>
        public List<RegFindValue> RegFindList(RegistryKey key, string find)
        {
            List<RegFindValue> regFindValueList = new List<RegFindValue>();

            try
            {
                if (key == null || string.IsNullOrEmpty(find))
                    return regFindValueList;

                string[] valueNames = key.GetValueNames();
                object value = null;
                if (valueNames.Length > 0)
                {
                    foreach (string valueName in valueNames)
                    {
                        value = key.GetValue(valueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                        if ((value != null) && (value is string) && ((string)value).IndexOf(find, StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            regFindValueList.Add(new RegFindValue(key, key.Name, valueName, (string)value, RegFindIn.Value));
                        }
                        else if (valueName.IndexOf(find, StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            regFindValueList.Add(new RegFindValue(key, key.Name, valueName, null, RegFindIn.Property));
                        }
                    }
                }

                string[] subKeyNames = key.GetSubKeyNames();
                if (subKeyNames.Length > 0)
                {
                    foreach (string subKeyName in subKeyNames)
                    {
                        try
                        {
                            // OpenSubKey returns null for a missing subkey, and the recursive call
                            // then returns an empty list. Exceptions, such as denied access, are
                            // swallowed per subkey so that one unreadable branch does not stop the
                            // search. As in RegFindFirst, a subkey whose branch holds no match is
                            // closed; keys on the path to a match stay open, because a result
                            // refers to its key.
                            RegistryKey subKey = key.OpenSubKey(subKeyName, RegistryKeyPermissionCheck.ReadSubTree);
                            List<RegFindValue> subKeyFound = RegFindList(subKey, find);
                            regFindValueList.AddRange(subKeyFound);
                            if (subKeyFound.Count == 0 && subKey != null)
                                subKey.Close();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return regFindValueList;
        }

        /// <summary>
        /// Collects matches into RegFindValueList with the same rules as RegFindList. The key
        /// passed in is closed before a normal return, so the caller must not use it afterwards.
        /// Errors reading the starting key are not caught here.
        /// </summary>
        public void RegFind(RegistryKey key, string find)
        {
            if (key == null || string.IsNullOrEmpty(find)) return;
            string[] valueNames = key.GetValueNames();
            object value = null;
            if (valueNames.Length > 0)
            {
                foreach (string valueName in valueNames)
                {
                    value = key.GetValue(valueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                    if ((value != null) && (value is string) && ((string)value).IndexOf(find, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        RegFindValueList.Add(new RegFindValue(key, key.Name, valueName, (string)value, RegFindIn.Value));
                    }
                    else if (valueName.IndexOf(find, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        RegFindValueList.Add(new RegFindValue(key, key.Name, valueName, null, RegFindIn.Property));
                    }
                }
            }

            string[] subKeyNames = key.GetSubKeyNames();
            if (subKeyNames.Length > 0)
            {
                foreach (string subKeyName in subKeyNames)
                {
                    try
                    {
                        RegFind(key.OpenSubKey(subKeyName, RegistryKeyPermissionCheck.ReadSubTree), find);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            key.Close();
        }
        /// <summary>
        /// Returns the first match, or null. Unlike the other searches, a name match is checked
        /// before the data. Keys on the path to a match stay open, because the result refers to its
        /// key; keys searched without a match are closed.
        /// </summary>
        public RegFindValue RegFindFirst(RegistryKey key, string find)
        {
            if (key == null || string.IsNullOrEmpty(find)) return null;
            string[] valueNames = key.GetValueNames();
            object value = null;

            if (valueNames.Length > 0)
            {
                foreach (string valueName in valueNames)
                {
                    if (valueName.IndexOf(find, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        return new RegFindValue(key, key.Name, valueName, null, RegFindIn.Property);
                    }
                    value = key.GetValue(valueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                    if ((value != null) && (value is string) && ((string)value).IndexOf(find, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        return new RegFindValue(key, key.Name, valueName, (string)value, RegFindIn.Value);
                    }

                }
            }

            string[] subKeyNames = key.GetSubKeyNames();
            RegFindValue regFindValueItem = null;
            if (subKeyNames.Length > 0)
            {
                foreach (string subKeyName in subKeyNames)
                {
                    try
                    {
                        regFindValueItem = RegFindFirst(key.OpenSubKey(subKeyName, RegistryKeyPermissionCheck.ReadSubTree), find);
                    }
                    catch (Exception)
                    {
                    }

                    if (regFindValueItem != null)
                    {
                        return regFindValueItem;
                    }
                }
            }

            key.Close();
            return null;
        }

        /// <summary>
        /// Get registry value
        /// </summary>
        /// <typeparam name="T">Registry value type</typeparam>
        /// <param name="registryKeyPath">Registry path</param>
        /// <param name="valueName">Registry value name</param>
        /// <param name="defaultValue">Default value</param>
        public T GetValue<T>(string registryKeyPath, string valueName, T defaultValue = default(T))
        {
            T resultValue = defaultValue;
            try
            {
                // Registry.GetValue needs a full path that starts with a root name such as
                // HKEY_CURRENT_USER. It returns null when the key is missing and defaultValue when
                // only the value is missing; both give defaultValue here. A path without a known
                // root or a failed cast also gives defaultValue. DWORD values come back as int and
                // QWORD values as long.
                resultValue = (T)(Registry.GetValue(registryKeyPath, valueName, defaultValue) ?? defaultValue);
            }
            catch (Exception)
            {
            }
            return resultValue;
        }
    }
}
