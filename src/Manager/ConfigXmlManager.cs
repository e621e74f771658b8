using System;
using System.IO;
using System.Xml;

namespace TalnoNor.Manager
{
    /// <summary>
    /// Reads and writes the World of Warships settings that the settings tab shows: the graphics
    /// API in preferences.xml (graphicsAPI: 0 DirectX 9, 1 DirectX 11) and whether crash dumps are
    /// saved, in res\engine_config.xml (crashDump: true or false).
    /// </summary>
    public static class ConfigXmlManager
    {
        private const string GraphicsApiElement = "graphicsAPI";
        private const string CrashDumpElement = "crashDump";

        /// <summary>
        /// The graphics API set in the file, or -1 (nothing selected) when the file or the setting
        /// can't be read.
        /// </summary>
        public static int GetGraphicsAPIActiveOption_WOWS(string preferencesPath)
        {
            int api;
            string value = ReadSetting(preferencesPath, GraphicsApiElement);
            return value != null && int.TryParse(value.Trim(), out api) ? api : -1;
        }

        public static bool SetGraphicsAPIActiveOption_WOWS(string preferencesPath, int api)
        {
            return WriteSetting(preferencesPath, GraphicsApiElement, api.ToString());
        }

        /// <summary>
        /// Whether crash dumps are saved, or null when the file or the setting can't be read.
        /// </summary>
        public static bool? GetCrashDumpStatus_WOWS(string engineConfigPath)
        {
            bool enabled;
            string value = ReadSetting(engineConfigPath, CrashDumpElement);
            return value != null && bool.TryParse(value.Trim(), out enabled) ? enabled : (bool?)null;
        }

        public static bool SetCrashDumpStatus_WOWS(string engineConfigPath, bool? enabled)
        {
            return enabled.HasValue && WriteSetting(engineConfigPath, CrashDumpElement, enabled.Value ? "true" : "false");
        }

        private static string ReadSetting(string path, string element)
        {
            try
            {
                if (!File.Exists(path))
                {
                    return null;
                }
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.Load(path);
                XmlNode xNode = xDoc.SelectSingleNode("//" + element);
                return xNode != null ? xNode.InnerText : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sets the first element of that name, or adds it under the root, and saves the file.
        /// False when the file is missing or can't be read or written.
        /// </summary>
        private static bool WriteSetting(string path, string element, string value)
        {
            try
            {
                if (!File.Exists(path))
                {
                    return false;
                }
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.PreserveWhitespace = true;
                xDoc.Load(path);
                XmlNode xNode = xDoc.SelectSingleNode("//" + element);
                if (xNode == null)
                {
                    xNode = xDoc.DocumentElement.AppendChild(xDoc.CreateElement(element));
                }
                xNode.InnerText = value;
                xDoc.Save(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
