/*
 * Round-trips two settings through ConfigXmlManager on scratch files: the graphics API option in a
 * preferences file and the crash dump flag in an engine config. It then checks what every call
 * answers for a file that doesn't exist.
 */
using System;
using System.IO;
using TalnoNor.Manager;
using Xunit;

namespace TalnoNor.Tests
{
    public class ConfigXmlManagerTests
    {
        [Fact]
        public void WhatIsSetIsReadBackAndAMissingFileIsUnknown()
        {
            // A fresh folder per run under the temp path, removed in finally even when an
            // assertion fails.
            string folder = Path.Combine(Path.GetTempPath(), "talnonor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string preferences = Path.Combine(folder, "preferences.xml");
                // The tabs around 0 check that whitespace inside the element is tolerated on read.
                File.WriteAllText(preferences, "<root><scriptsPreferences><graphicsAPI>\t0\t</graphicsAPI></scriptsPreferences></root>");
                string engineConfig = Path.Combine(folder, "engine_config.xml");
                File.WriteAllText(engineConfig, "<engine_config.xml><renderer>dx11</renderer></engine_config.xml>");

                Assert.Equal(0, ConfigXmlManager.GetGraphicsAPIActiveOption_WOWS(preferences));
                Assert.True(ConfigXmlManager.SetGraphicsAPIActiveOption_WOWS(preferences, 1));
                Assert.Equal(1, ConfigXmlManager.GetGraphicsAPIActiveOption_WOWS(preferences));
                // Writing replaces the element's whole text, so the tabs are gone.
                Assert.Contains("<scriptsPreferences><graphicsAPI>1</graphicsAPI>", File.ReadAllText(preferences));

                // The engine config has no crash dump setting yet, so the flag reads as null
                // rather than false.
                Assert.Null(ConfigXmlManager.GetCrashDumpStatus_WOWS(engineConfig));
                Assert.True(ConfigXmlManager.SetCrashDumpStatus_WOWS(engineConfig, true));
                Assert.Equal(true, ConfigXmlManager.GetCrashDumpStatus_WOWS(engineConfig));
                Assert.True(ConfigXmlManager.SetCrashDumpStatus_WOWS(engineConfig, false));
                Assert.Equal(false, ConfigXmlManager.GetCrashDumpStatus_WOWS(engineConfig));

                string missing = Path.Combine(folder, "none.xml");
                // For a missing file, reads give -1 and null, writes give false, and no write
                // creates the file.
                Assert.Equal(-1, ConfigXmlManager.GetGraphicsAPIActiveOption_WOWS(missing));
                Assert.Null(ConfigXmlManager.GetCrashDumpStatus_WOWS(missing));
                Assert.False(ConfigXmlManager.SetGraphicsAPIActiveOption_WOWS(missing, 1));
                Assert.False(ConfigXmlManager.SetCrashDumpStatus_WOWS(missing, true));
                Assert.False(File.Exists(missing));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
