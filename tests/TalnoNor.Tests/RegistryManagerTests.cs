/*
 * Tests RegistryManager against a throwaway key under HKEY_CURRENT_USER. RegFindList searches a
 * key and its subkeys for text in value names and value data, ignoring case, and returns one entry
 * for each matching value that says where the match was found. GetValue returns the caller's
 * default when the key cannot be read. The test key gets a unique name and is deleted in finally,
 * even when an assertion fails.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using TalnoNor.Manager;
using Xunit;

namespace TalnoNor.Tests
{
    public class RegistryManagerTests
    {
        [Fact]
        public void FindsTextInDataNamesAndSubkeys()
        {
            // The GUID in the path keeps separate runs from sharing or overwriting each other's
            // keys.
            string path = @"Software\TalnoNorTests\" + Guid.NewGuid().ToString("N");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
            {
                key.SetValue("InstallLocation", @"C:\Games\World_of_Tanks_RU\");
                // This value holds integer data, so it can only match by its name.
                key.SetValue("World_of_Tanks_Build", 1234);
                key.SetValue("World_of_Tanks_Folder", @"D:\world_of_tanks");
                // Neither the name nor the data contains the search text, so this value must not
                // be found.
                key.SetValue("Other", "nothing here");
                using (RegistryKey sub = key.CreateSubKey("Launcher"))
                {
                    sub.SetValue("Path", @"E:\World_of_Tanks_EU");
                }
            }
            try
            {
                var manager = new RegistryManager();
                using (RegistryKey root = Registry.CurrentUser.OpenSubKey(path))
                {
                    // The search text is lower case but still finds mixed-case names and data.
                    var found = manager.RegFindList(root, "world_of_tanks");

                    // There are four hits: InstallLocation and World_of_Tanks_Folder by data,
                    // World_of_Tanks_Build by name, and Path in the Launcher subkey; Other is not
                    // among them.
                    Assert.Equal(4, found.Count);
                    var install = found.Single(f => f.ValueName == "InstallLocation");
                    Assert.Equal(RegFindIn.Value, install.FindIn);
                    Assert.Equal(@"C:\Games\World_of_Tanks_RU\", install.Value);
                    var build = found.Single(f => f.ValueName == "World_of_Tanks_Build");
                    Assert.Equal(RegFindIn.Property, build.FindIn);
                    // A match by name carries no data in Value.
                    Assert.Null(build.Value);
                    // Data that matches wins over a name that matches too.
                    Assert.Equal(RegFindIn.Value, found.Single(f => f.ValueName == "World_of_Tanks_Folder").FindIn);
                    var inSubkey = found.Single(f => f.ValueName == "Path");
                    // KeyName holds the full path of the subkey, so only its ending is checked.
                    Assert.EndsWith(@"\Launcher", inSubkey.KeyName, StringComparison.OrdinalIgnoreCase);
                    Assert.Equal(@"E:\World_of_Tanks_EU", inSubkey.Value);

                    // Empty search text finds nothing rather than everything.
                    Assert.Empty(manager.RegFindList(root, ""));
                }
            }
            finally
            {
                // DeleteSubKeyTree also removes the Launcher subkey beneath the test key.
                Registry.CurrentUser.DeleteSubKeyTree(path);
            }
        }

        [Fact]
        public void MissingKeyGivesTheDefaultValue()
        {
            // Mono's Registry.GetValue itself gives the default for a missing subkey, so the
            // missing key here is the root.
            Assert.Equal(5, new RegistryManager().GetValue(@"HKEY_TALNONOR_TESTS\Software\TalnoNor", "Build", 5));
        }
    }
}
