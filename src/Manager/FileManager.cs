using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.RegularExpressions;
using TalnoNor.Client.Model;
using WGDevTools.model;

namespace TalnoNor.Manager
{
    /// <summary>
    /// Reads the logs and settings files that a report holds, and writes and reads report files:
    /// a report (*.evretia) is a LogFile in the binary runtime format, gzip-compressed. The readers
    /// return null for a file that is missing or can't be read.
    /// </summary>
    public static class FileManager
    {
        /// <summary>
        /// The folder under roaming AppData where the maker's games keep their logs and settings.
        /// </summary>
        private static readonly string GamesDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Dravaza.net");

        public static void PackReportsToGzip(LogFile logFile, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            using (FileStream file = File.Create(path))
            using (GZipStream gzip = new GZipStream(file, CompressionMode.Compress))
            {
                new BinaryFormatter().Serialize(gzip, logFile);
            }
        }

        /// <summary>
        /// With bindToLogFile, every type in the report that isn't the framework's is read as this
        /// program's LogFile, so reports written by other builds of the tool open too.
        /// </summary>
        public static LogFile GetDataFromGzipLog(string path, bool bindToLogFile = false)
        {
            try
            {
                using (FileStream file = File.OpenRead(path))
                {
                    return ReadReport(file, bindToLogFile);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the first report in the zip whose name ends with extension.
        /// </summary>
        public static LogFile GetDataFromZipFile(string path, string extension, bool bindToLogFile = false)
        {
            try
            {
                using (ZipArchive zip = new ZipArchive(File.OpenRead(path), ZipArchiveMode.Read))
                {
                    ZipArchiveEntry entry = zip.Entries.FirstOrDefault(item => item.FullName.EndsWith(extension, StringComparison.OrdinalIgnoreCase));
                    if (entry == null)
                    {
                        return null;
                    }
                    using (Stream stream = entry.Open())
                    {
                        return ReadReport(stream, bindToLogFile);
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static LogFile ReadReport(Stream stream, bool bindToLogFile)
        {
            using (GZipStream gzip = new GZipStream(stream, CompressionMode.Decompress))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                if (bindToLogFile)
                {
                    formatter.Binder = new DeserializationBinder(typeof(LogFile).Assembly, typeof(LogFile).FullName);
                }
                return formatter.Deserialize(gzip) as LogFile;
            }
        }

        /// <summary>
        /// Reads a file that the game may still hold open.
        /// </summary>
        public static string ReadStringFromFile(string path, Encoding encoding)
        {
            try
            {
                if (!File.Exists(path))
                {
                    return null;
                }
                using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (StreamReader reader = new StreamReader(file, encoding))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Joins the files of the folder that match pattern, in name order, each framed as
        /// "-[name]-", its text and a dashed line, as the report's crash list is.
        /// </summary>
        public static string ReadLogsFromDirectory(string directoryPath, string pattern, Encoding encoding)
        {
            if (!Directory.Exists(directoryPath))
            {
                return null;
            }
            StringBuilder output = new StringBuilder();
            foreach (FileInfo file in new DirectoryInfo(directoryPath).GetFiles(pattern, SearchOption.TopDirectoryOnly).OrderBy(file => file.Name))
            {
                output.Append(String.Format("-[{0}]-", file.Name) + Environment.NewLine);
                output.Append(ReadStringFromFile(file.FullName, encoding) + Environment.NewLine);
                output.Append("-----------" + Environment.NewLine);
            }
            return output.ToString();
        }

        /// <summary>
        /// A text longer than maxLength keeps its last maxLength characters, from the first
        /// separator among them on, and the cut is noted in the check's log.
        /// </summary>
        public static string CutLargeString(string text, int maxLength, string separator, LogFile logFile)
        {
            if (text == null || text.Length <= maxLength)
            {
                return text;
            }
            string tail = text.Substring(text.Length - maxLength);
            int start = tail.IndexOf(separator, StringComparison.Ordinal);
            if (start > 0)
            {
                tail = tail.Substring(start);
            }
            if (logFile != null)
            {
                logFile.TalnoNorLog += DateTime.Now.ToUniversalTime() + ": " + String.Format("Текст длиной {0} символов сокращён до последних {1}", text.Length, tail.Length) + Environment.NewLine;
            }
            return tail;
        }

        /// <summary>
        /// preferences.xml of the game: World of Warships and the Steam and other clients keep it
        /// in the client's folder, World of Tanks (one folder a test region) and World of
        /// Warplanes under roaming AppData.
        /// </summary>
        public static string GetPreferences(ClientType clientType, string region, string clientDirectoryPath)
        {
            string path;
            switch (clientType)
            {
                case ClientType.WorldOfTanks:
                    string folder = "WorldOfTanks";
                    if ("SANDBOX".Equals(region))
                    {
                        folder += "_SB";
                    }
                    else if ("ST".Equals(region) || "CT".Equals(region))
                    {
                        folder += "_" + region;
                    }
                    path = Path.Combine(GamesDataPath, folder, "preferences.xml");
                    break;
                case ClientType.WorldOfWarplanes:
                    path = Path.Combine(GamesDataPath, "World of Warplanes", "preferences.xml");
                    break;
                default:
                    path = Path.Combine(clientDirectoryPath, "preferences.xml");
                    break;
            }
            return ReadStringFromFile(path, Encoding.GetEncoding(1251));
        }

        /// <summary>
        /// profile\python.log of a World of Warships client, cut as the tanks' python.log is.
        /// </summary>
        public static string GetPythonLogWOWS(string clientDirectoryPath, LogFile logFile)
        {
            string pythonLog = ReadStringFromFile(Path.Combine(clientDirectoryPath, "profile", "python.log"), Encoding.GetEncoding(1251));
            return CutLargeString(pythonLog, 16000000, "/-----------------------------------------", logFile);
        }

        public static string GetTWALogs()
        {
            return ReadLogsFromDirectory(Path.Combine(GamesDataPath, "Total War Arena", "logs"), "*.log", Encoding.GetEncoding(1251));
        }

        public static string GetCaliberLogs()
        {
            return ReadLogsFromDirectory(Path.Combine(GamesDataPath, "Caliber", "logs"), "*.log", Encoding.GetEncoding(1251));
        }

        /// <summary>
        /// Hides every e-mail address in the text.
        /// </summary>
        public static string DeleteMailFromPref(string text)
        {
            if (text == null)
            {
                return null;
            }
            return Regex.Replace(text, @"[\w.+-]+@[\w-]+(\.[\w-]+)+", "*****");
        }
    }
}
