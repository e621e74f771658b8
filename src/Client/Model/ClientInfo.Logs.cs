/*
 * Collects diagnostic files from an installed game client into the shared LogFile object, as text
 * for each file. There are three entry methods, one for each kind of install: a client with an
 * EVRETIA directory, a directly installed client, and a Steam client with an app manifest. Each
 * entry method checks the cancellation token, logs a start message and adds a progress increment.
 * It then switches on ClientType and fills LogFile properties, mostly through FileManager reads.
 * Each returns true when it handled the client type, and false on cancellation, on an unhandled
 * type, or after it catches and logs an exception. The WorldOfWarships cases call
 * GetCrashesAndDamps before the dump calls; GetCrashesAndDamps also refreshes the _crashFiles and
 * _damps instance fields.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using TalnoNor.Localization;
using TalnoNor.Manager;
using TalnoNor.Model;
using TalnoNor.Model.Client;
using WGDevTools.model;
using static System.String;

namespace TalnoNor.Client.Model
{
    public partial class ClientInfo : ViewModelNotify, ICloneable
    {
        /// <summary>
        /// Поиск и парсинг файлов. Для EVRETIA
        /// </summary>
        private bool CreateOtherLogsForEVRETIA(CancellationToken cancelToken)
        {
            // The token is checked only here. After this point the token is not read again, so a
            // cancellation that arrives during the file reads does not stop them.
            if (cancelToken.IsCancellationRequested)
                return false;

            // The start message is logged before the type is known, so it also appears for client
            // types that the switch rejects.
            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Reading_Client_Other_Files"));
            try
            {
                // The progress weight comes from the "CreateOtherLogs" entry in ProcessPercent, or
                // 1.0 if that entry is missing. It is added before any file is read, so the bar
                // moves even if the switch returns false or an exception follows. For example,
                // with a weight of 5.0 the value goes from 40 to 45.
                ViewClientCheckInfo.ProgressValue += Logging.ProcessPercent.ContainsKey("CreateOtherLogs") ? Logging.ProcessPercent["CreateOtherLogs"] : 1.0;
                // Every read in this block depends on the EVRETIA path, including the three files
                // under ClientDirectoryPath. Without a EVRETIA path none of them are collected.
                if (!IsNullOrEmpty(EvretiaDirectoryPath))
                {
                    LogFile.MetadataXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "game_metadata", "metadata.xml"), System.Text.Encoding.UTF8);
                    LogFile.GameInfoXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "game_info.xml"), System.Text.Encoding.UTF8);
                    LogFile.GameInfoXmlBak = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "game_info.xml.bak"), System.Text.Encoding.UTF8);
                    // The EVRETIA root files and the backup of preferences.xml go into separate
                    // LogFile properties, so a maintainer can compare the current and backup
                    // preferences side by side.
                    LogFile.EVRETIANotificationsXml = FileManager.ReadStringFromFile(Path.Combine(EvretiaDirectoryPath, "notifications.xml"), System.Text.Encoding.UTF8);
                    LogFile.EVRETIAPreferencesXml = FileManager.ReadStringFromFile(Path.Combine(EvretiaDirectoryPath, "preferences.xml"), System.Text.Encoding.UTF8);
                    LogFile.EVRETIAPreferencesXmlBak = FileManager.ReadStringFromFile(Path.Combine(EvretiaDirectoryPath, "preferences.xml.bak"), System.Text.Encoding.UTF8);
                    LogFile.EVRETIAReportingCfg = FileManager.ReadStringFromFile(Path.Combine(EvretiaDirectoryPath, "reporting.cfg"), System.Text.Encoding.UTF8);
                    LogFile.EVRETIAVersionXml = FileManager.ReadStringFromFile(Path.Combine(EvretiaDirectoryPath, "version.xml"), System.Text.Encoding.UTF8);
                    // EVRETIA logs are read as code page 1251, while the EVRETIA XML files above are read
                    // as UTF-8.
                    LogFile.EVRETIALog = FileManager.ReadLogsFromDirectory(Path.Combine(EvretiaDirectoryPath, "logs"), "*.log", System.Text.Encoding.GetEncoding(1251));
                }
                // The switch runs whether or not an EVRETIA path exists. If the type is then
                // rejected by default, the EVRETIA properties set above are already on LogFile.
                switch (ClientType)
                {
                    case ClientType.WorldOfTanks:
                        LogFile.ClientPath = clientDirectoryPath;
                        // A region suffix is added to the client name. For ClientName "X", region
                        // "SANDBOX" gives "X_SB", "ST" gives "X_ST", "CT" gives "X_CT", and any
                        // other region gives "X". Equals is case-sensitive, so "ct" falls to the
                        // plain name. A null ClientRegion throws here, and the catch below turns
                        // that into false.
                        if (ClientRegion.Equals("SANDBOX"))
                        {
                            LogFile.ClientName = ClientName + "_SB";
                        }
                        else if (ClientRegion.Equals("ST"))
                        {
                            LogFile.ClientName = ClientName + "_ST";
                        }
                        else if (ClientRegion.Equals("CT"))
                        {
                            LogFile.ClientName = ClientName + "_CT";
                        }
                        else
                        {
                            LogFile.ClientName = ClientName;
                        }
                        // The timestamp is converted to UTC and then formatted by
                        // DateTime.ToString(), which uses the current culture's default format.
                        // The text therefore differs between machines with different locales.
                        LogFile.CreationTime = DateTime.Now.ToUniversalTime().ToString();
                        LogFile.ClientRegion = ClientRegion;
                        // The installer kind is recorded as the text form of UpdaterType.
                        LogFile.ClientWasInstalled = UpdaterType.ToString();
                        LogFile.VersionXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "version.xml"), System.Text.Encoding.GetEncoding(1251));

                        LogFile.PythonLog = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "python.log"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.AppTypeXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "app_type.xml"), System.Text.Encoding.GetEncoding(1251));

                        // Preferences come from FileManager.GetPreferences. The client type,
                        // region and directory decide which file it reads.
                        LogFile.Preferences = FileManager.GetPreferences(ClientType.WorldOfTanks, ClientRegion, clientDirectoryPath);
                        return true;

                    case ClientType.WorldOfWarplanes:
                        LogFile.ClientPath = ClientDirectoryPath;
                        LogFile.ClientName = ClientName;
                        LogFile.CreationTime = DateTime.Now.ToUniversalTime().ToString();
                        LogFile.ClientRegion = ClientRegion;
                        LogFile.ClientWasInstalled = UpdaterType.ToString();
                        LogFile.AppTypeXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "app_type.xml"), System.Text.Encoding.GetEncoding(1251));


                        // The folder is built under the roaming ApplicationData folder with
                        // hard-coded backslashes. It does not depend on ClientDirectoryPath, so
                        // every install on the machine shares it.
                        string directory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Dravaza.net\\World of Warplanes\\logs\\";
                        // If the folder is missing, nothing is logged and PythonLog keeps whatever
                        // value it had before.
                        if (Directory.Exists(directory))
                        {
                            var dir = new DirectoryInfo(directory);
                            // AllDirectories also searches subfolders. Ascending OrderBy followed
                            // by LastOrDefault picks the latest creation time: with a.log at 10:00
                            // and sub\b.log at 12:00, b.log wins. OrderBy is stable, so among
                            // equal times the file enumerated last is chosen. An empty folder
                            // gives null.
                            FileInfo newestLogFile =
                                dir.GetFiles("*.log", SearchOption.AllDirectories)
                                    .OrderBy(file => file.CreationTime).LastOrDefault();

                            if (newestLogFile != null)
                            {
                                // PythonLog is set to the full path, a CRLF, and then the file
                                // text. File.ReadAllText uses its default UTF-8 decoding with BOM
                                // detection, not the 1251 used for the other reads. If the file is
                                // locked, the exception skips Preferences and the method returns
                                // false.
                                LogFile.PythonLog = newestLogFile.FullName + "\r\n" +
                                                           File.ReadAllText(newestLogFile.FullName);
                            }
                            else
                            {
                                // Only reached with newestLogFile null, so the message always shows
                                // the fallback word.
                                Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_File_Not_Found"), !IsNullOrEmpty(newestLogFile?.FullName) ? newestLogFile.FullName : "лога"));
                            }

                        }


                        // Preferences are read only after the log search. An IO failure there
                        // leaves this property unset.
                        LogFile.Preferences = FileManager.GetPreferences(ClientType.WorldOfWarplanes, ClientRegion, ClientDirectoryPath);
                        return true;
                    case ClientType.WorldOfWarships:
                        LogFile.ClientPath = ClientDirectoryPath;
                        LogFile.ClientName = ClientName;
                        LogFile.CreationTime = DateTime.Now.ToUniversalTime().ToString();
                        LogFile.ClientRegion = ClientRegion;
                        LogFile.ClientWasInstalled = UpdaterType.ToString();
                        LogFile.AppTypeXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "app_type.xml"), System.Text.Encoding.GetEncoding(1251));

                        // The relative parts already contain their own separators, so Path.Combine
                        // appends them unchanged after ClientDirectoryPath.
                        LogFile.EngineConfigXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, @"res//engine_config.xml"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.GuiUrlsXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, @"res//gui_urls.xml"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.LocaleConfigXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, @"res//locale_config.xml"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.DebugLog = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, @"profile//debug.log"), System.Text.Encoding.GetEncoding(1251));
                        // GetPythonLogWOWS receives LogFile as well as the path, and its return
                        // value replaces PythonLog.
                        LogFile.PythonLog = FileManager.GetPythonLogWOWS(ClientDirectoryPath, LogFile);
                        LogFile.Preferences = FileManager.GetPreferences(ClientType.WorldOfWarships, ClientRegion, ClientDirectoryPath);
                        LogFile.PreferencesBak = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "preferences.xml.bak"), System.Text.Encoding.GetEncoding(1251));

                        // GetCrashesAndDamps returns all the .crash texts joined into one string.
                        // As a side effect it refreshes _crashFiles and _damps from the same
                        // crashes folder.
                        LogFile.CrashesWows = GetCrashesAndDamps(ClientType.WorldOfWarships, ClientDirectoryPath);

                        // The dumps are collected first because their dictionary is the input to
                        // GetCrashesForDumps on the next line. The false flag is passed through as
                        // given.
                        LogFile.DictDampsWows = GetMiniDumps(ClientType.WorldOfWarships, Path.Combine(ClientDirectoryPath, "crashes"), false);
                        // Crashes are matched against the dump dictionary built just above.
                        // Reordering these two calls would pass a stale or null DictDampsWows.
                        LogFile.DictCrashesWows = GetCrashesForDumps(ClientType.WorldOfWarships ,Path.Combine( ClientDirectoryPath, "crashes"),
                              LogFile.DictDampsWows, false) ;

                        return true;
                    // The Arena case reads only app_type.xml from the client folder.
                    case ClientType.Arena:
                        LogFile.ClientPath = ClientDirectoryPath;
                        LogFile.ClientName = ClientName;
                        LogFile.CreationTime = DateTime.Now.ToUniversalTime().ToString();
                        LogFile.ClientRegion = ClientRegion;
                        LogFile.ClientWasInstalled = UpdaterType.ToString();
                        LogFile.AppTypeXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "app_type.xml"), System.Text.Encoding.GetEncoding(1251));
                        // GetTWALogs takes no path, so these logs do not depend on
                        // ClientDirectoryPath.
                        LogFile.TWALogs = FileManager.GetTWALogs();

                        LogFile.Preferences = FileManager.GetPreferences(ClientType.Arena, ClientRegion, ClientDirectoryPath);

                        return true;

                    // The Caliber case sets no Preferences, unlike the other cases. Its logs come
                    // from GetCaliberLogs, which takes no path.
                    case ClientType.Caliber:
                        LogFile.ClientPath = ClientDirectoryPath;
                        LogFile.ClientName = ClientName;
                        LogFile.CreationTime = DateTime.Now.ToUniversalTime().ToString();
                        LogFile.ClientRegion = ClientRegion;
                        LogFile.ClientWasInstalled = UpdaterType.ToString();

                        LogFile.CaliberLogs = FileManager.GetCaliberLogs();
                        LogFile.AppTypeXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "app_type.xml"), System.Text.Encoding.GetEncoding(1251));
                        return true;
                    // A type not listed above returns false. The progress increment and any
                    // EVRETIA properties have already been applied by then.
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                // The localized message is followed directly by ex.Message. Properties assigned
                // before the failure stay on LogFile.
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Reading_Client_Other_Files") + ex.Message);
            }
            // Every case returns inside the switch, so control reaches here only after the catch.
            return false;
        }

        /// <summary>
        /// Поиск и парсинг файлов. straight client
        /// </summary>
        private bool CreateOtherLogs(CancellationToken cancelToken)
        {
            // As in the EVRETIA method, this is the only cancellation check.
            if (cancelToken.IsCancellationRequested)
                return false;

            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Reading_Client_Other_Files"));
            try
            {
                // Same weighting as in the EVRETIA method: 1.0 when the key is absent, and counted
                // even if this method later fails.
                ViewClientCheckInfo.ProgressValue += Logging.ProcessPercent.ContainsKey("CreateOtherLogs") ? Logging.ProcessPercent["CreateOtherLogs"] : 1.0;

                // This switch handles only three types. Arena, Caliber and any other type fall to
                // default and return false.
                switch (ClientType)
                {
                    // Region suffixes follow the same mapping as the EVRETIA method: SANDBOX to
                    // _SB, ST to _ST, CT to _CT.
                    case ClientType.WorldOfTanks:
                        LogFile.ClientPath = ClientDirectoryPath;
                        if (ClientRegion.Equals("SANDBOX"))
                        {
                            LogFile.ClientName = ClientName + "_SB";
                        }
                        else if (ClientRegion.Equals("ST"))
                        {
                            LogFile.ClientName = ClientName + "_ST";
                        }
                        else if (ClientRegion.Equals("CT"))
                        {
                            LogFile.ClientName = ClientName + "_CT";
                        }
                        else
                        {
                            LogFile.ClientName = ClientName;
                        }

                        LogFile.CreationTime = DateTime.Now.ToUniversalTime().ToString();
                        LogFile.ClientRegion = ClientRegion;
                        LogFile.ClientWasInstalled = UpdaterType.ToString();
                        LogFile.VersionXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "version.xml"), System.Text.Encoding.GetEncoding(1251));

                        // The launcher log, its .bak copy and the launcher config are read as code
                        // page 1251 from the client folder root.
                        LogFile.WOTLauncherLog = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "WoTLauncher.log"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.WOTLauncherLogBak = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "WoTLauncher.log.bak"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.WOTLauncherCfg = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "WoTLauncher.cfg"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.AppTypeXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "app_type.xml"), System.Text.Encoding.GetEncoding(1251));

                        // The whole python.log is read into memory first. CutLargeString then
                        // applies the size limit to the text already loaded.
                        string pythonLogOriginal = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "python.log"), System.Text.Encoding.GetEncoding(1251));
                        // Only the direct-install WoT branch passes python.log through
                        // CutLargeString, with a limit of 16,000,000 and a separator marker. The
                        // EVRETIA branch stores it unchanged.
                        LogFile.PythonLog = FileManager.CutLargeString(pythonLogOriginal, 16000000, "/-----------------------------------------", LogFile);

                        LogFile.Preferences = FileManager.GetPreferences(ClientType.WorldOfTanks, ClientRegion, ClientDirectoryPath);
                        return true;

                    case ClientType.WorldOfWarplanes:
                        LogFile.ClientPath = ClientDirectoryPath;
                        LogFile.ClientName = ClientName;
                        LogFile.CreationTime = DateTime.Now.ToUniversalTime().ToString();
                        LogFile.ClientRegion = ClientRegion;
                        LogFile.ClientWasInstalled = UpdaterType.ToString();

                        // The warplanes launcher files are stored in the same WOTLauncher*
                        // properties that the tanks case uses. Only the file names differ between
                        // the three types.
                        LogFile.WOTLauncherLog = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "WoWPLauncher.log"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.WOTLauncherLogBak = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "WoWPLauncher.log.bak"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.WOTLauncherCfg = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "WoWPLauncher.cfg"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.AppTypeXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "app_type.xml"), System.Text.Encoding.GetEncoding(1251));

                        // The warplanes log is searched the same way as in the EVRETIA method: the
                        // newest *.log by creation time under roaming ApplicationData. If a log is
                        // found, it overwrites PythonLog.
                        string directory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Dravaza.net\\World of Warplanes\\logs\\";
                        if (Directory.Exists(directory))
                        {
                            var dir = new DirectoryInfo(directory);
                            FileInfo newestLogFile =
                                dir.GetFiles("*.log", SearchOption.AllDirectories)
                                    .OrderBy(file => file.CreationTime).LastOrDefault();

                            if (newestLogFile != null)
                            {
                                LogFile.PythonLog = newestLogFile.FullName + "\r\n" +
                                                           File.ReadAllText(newestLogFile.FullName);
                            }
                            else
                            {
                                // The fallback word appears in the message only because
                                // newestLogFile is null on this path.
                                Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_File_Not_Found"), !IsNullOrEmpty(newestLogFile?.FullName) ? newestLogFile.FullName : "лога"));
                            }

                        }
                        // As before, a failure while reading the newest log skips this Preferences
                        // read.
                        LogFile.Preferences = FileManager.GetPreferences(ClientType.WorldOfWarplanes, ClientRegion, ClientDirectoryPath);
                        return true;
                    case ClientType.WorldOfWarships:
                        LogFile.ClientPath = ClientDirectoryPath;
                        LogFile.ClientName = ClientName;
                        LogFile.CreationTime = DateTime.Now.ToUniversalTime().ToString();
                        LogFile.ClientRegion = ClientRegion;
                        LogFile.ClientWasInstalled = UpdaterType.ToString();
                       
                        // The warships launcher files also go into the WOTLauncher* properties.
                        LogFile.WOTLauncherLog = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "WoWSLauncher.log"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.WOTLauncherLogBak = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "WoWSLauncher.log.bak"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.WOTLauncherCfg = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "WoWSLauncher.cfg"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.AppTypeXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "app_type.xml"), System.Text.Encoding.GetEncoding(1251));

                        LogFile.EngineConfigXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, @"res//engine_config.xml"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.GuiUrlsXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, @"res//gui_urls.xml"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.LocaleConfigXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, @"res//locale_config.xml"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.DebugLog = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, @"profile//debug.log"), System.Text.Encoding.GetEncoding(1251));
                        // PythonLog is taken from GetPythonLogWOWS here too, with LogFile passed
                        // in.
                        LogFile.PythonLog = FileManager.GetPythonLogWOWS(ClientDirectoryPath, LogFile);
                        LogFile.Preferences = FileManager.GetPreferences(ClientType.WorldOfWarships, ClientRegion, ClientDirectoryPath);
                        LogFile.PreferencesBak = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "preferences.xml.bak"), System.Text.Encoding.GetEncoding(1251));

                        // Same order as in the EVRETIA branch: the crash text and the
                        // _crashFiles/_damps fields are filled first, then the dumps, then the
                        // crashes matched against those dumps.
                        LogFile.CrashesWows = GetCrashesAndDamps(ClientType.WorldOfWarships, ClientDirectoryPath);

                        LogFile.DictDampsWows = GetMiniDumps(ClientType.WorldOfWarships, Path.Combine(ClientDirectoryPath, "crashes"), false);

                        LogFile.DictCrashesWows = GetCrashesForDumps(ClientType.WorldOfWarships, Path.Combine(ClientDirectoryPath, "crashes"),
                            LogFile.DictDampsWows, false);

                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Reading_Client_Other_Files") + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Поиск и парсинг файлов. Для стим клиентов
        /// </summary>
        private bool CreateOtherLogsSteam(CancellationToken cancelToken)
        {
            // The Steam variant starts the same way as the other two entry methods: cancellation
            // check, start message, progress weight.
            if (cancelToken.IsCancellationRequested)
                return false;

            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Reading_Client_Other_Files"));
            try
            {
                ViewClientCheckInfo.ProgressValue += Logging.ProcessPercent.ContainsKey("CreateOtherLogs") ? Logging.ProcessPercent["CreateOtherLogs"] : 1.0;

                // Steam handles Wotblitz, WorldOfWarplanes and WorldOfWarships. Any other type
                // returns false after the progress has been added.
                switch (ClientType)
                {
                    // For Wotblitz, only the common fields, the preferences and the app manifest
                    // are collected. No launcher or log files are read.
                    case ClientType.Wotblitz:
                        LogFile.ClientPath = ClientDirectoryPath;
                        LogFile.ClientName = ClientName;
                        LogFile.CreationTime = DateTime.Now.ToUniversalTime().ToString();
                        LogFile.ClientRegion = ClientRegion;
                        LogFile.ClientWasInstalled = UpdaterType.ToString();
                        LogFile.Preferences = FileManager.GetPreferences(ClientType.Wotblitz, ClientRegion, ClientDirectoryPath);
                        // The manifest is read from AppManifestPath, which is a separate path from
                        // the client directory.
                        LogFile.AppManifest = FileManager.ReadStringFromFile(AppManifestPath, System.Text.Encoding.GetEncoding(1251));
                        return true;
                    case ClientType.WorldOfWarplanes:
                        LogFile.ClientPath = ClientDirectoryPath;
                        LogFile.ClientName = ClientName;
                        LogFile.CreationTime = DateTime.Now.ToUniversalTime().ToString();
                        LogFile.ClientRegion = ClientRegion;
                        LogFile.ClientWasInstalled = UpdaterType.ToString();
                        LogFile.AppTypeXml = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "app_type.xml"), System.Text.Encoding.GetEncoding(1251));


                        // The search for the newest warplanes log is the same as in the other two
                        // entry methods.
                        string directory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Dravaza.net\\World of Warplanes\\logs\\";
                        if (Directory.Exists(directory))
                        {
                            var dir = new DirectoryInfo(directory);
                            FileInfo newestLogFile =
                                dir.GetFiles("*.log", SearchOption.AllDirectories)
                                    .OrderBy(file => file.CreationTime).LastOrDefault();

                            if (newestLogFile != null)
                            {
                                LogFile.PythonLog = newestLogFile.FullName + "\r\n" +
                                                           File.ReadAllText(newestLogFile.FullName);
                            }
                            else
                            {
                                // As in the other methods, the message shows the fallback word
                                // because the file is null here.
                                Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_File_Not_Found"),
                                    !IsNullOrEmpty(newestLogFile?.FullName) ? newestLogFile.FullName : "лога"));
                            }

                        }
                        LogFile.Preferences = FileManager.GetPreferences(ClientType.WorldOfWarplanes, ClientRegion, ClientDirectoryPath);
                        // The manifest is read after Preferences, so a failure in the log search
                        // also leaves AppManifest unset.
                        LogFile.AppManifest = FileManager.ReadStringFromFile(AppManifestPath, System.Text.Encoding.GetEncoding(1251));

                        return true;
                    case ClientType.WorldOfWarships:
                        LogFile.ClientPath = ClientDirectoryPath;
                        LogFile.ClientName = ClientName;
                        LogFile.CreationTime = DateTime.Now.ToUniversalTime().ToString();
                        LogFile.ClientRegion = ClientRegion;
                        LogFile.ClientWasInstalled = UpdaterType.ToString();
                        // The three res files are resolved from the folder of ClientFilePath,
                        // while debug.log, preferences and crashes use ClientDirectoryPath. If
                        // ClientFilePath is null, GetDirectoryName returns null and Path.Combine
                        // throws; the catch turns that into false.
                        LogFile.EngineConfigXml = FileManager.ReadStringFromFile(Path.Combine(Path.GetDirectoryName(ClientFilePath), @"res//engine_config.xml"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.GuiUrlsXml = FileManager.ReadStringFromFile(Path.Combine(Path.GetDirectoryName(ClientFilePath), @"res//gui_urls.xml"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.LocaleConfigXml = FileManager.ReadStringFromFile(Path.Combine(Path.GetDirectoryName(ClientFilePath), @"res//locale_config.xml"), System.Text.Encoding.GetEncoding(1251));
                        // This call passes "profile" and "debug.log" as separate segments to
                        // Path.Combine, instead of one combined relative string.
                        LogFile.DebugLog = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, @"profile", "debug.log"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.PythonLog = FileManager.GetPythonLogWOWS(ClientDirectoryPath, LogFile);
                        LogFile.Preferences = FileManager.GetPreferences(ClientType.WorldOfWarships, ClientRegion, ClientDirectoryPath);
                        LogFile.PreferencesBak = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, "preferences.xml.bak"), System.Text.Encoding.GetEncoding(1251));
                        LogFile.AppManifest = FileManager.ReadStringFromFile(AppManifestPath, System.Text.Encoding.GetEncoding(1251));
                        // clientrunner.log is collected only in the Steam warships case.
                        LogFile.ClientrunnerLog = FileManager.ReadStringFromFile(Path.Combine(ClientDirectoryPath, @"profile", "clientrunner.log"), System.Text.Encoding.GetEncoding(1251));

                        // The order matches the other warships cases: crash text and the shared
                        // fields first, then the dumps, then the crashes matched against those
                        // dumps.
                        LogFile.CrashesWows = GetCrashesAndDamps(ClientType.WorldOfWarships, ClientDirectoryPath);

                        LogFile.DictDampsWows = GetMiniDumps(ClientType.WorldOfWarships, Path.Combine(ClientDirectoryPath, "crashes"), false);

                        LogFile.DictCrashesWows = GetCrashesForDumps(ClientType.WorldOfWarships, Path.Combine(ClientDirectoryPath, "crashes"),
                            LogFile.DictDampsWows, false);

                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Reading_Client_Other_Files") + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Поис краши + дампы
        /// </summary>
        private string GetCrashesAndDamps(ClientType clientType, string clientPath)
        {
            // The result starts empty, and it is returned unchanged for every type except
            // WorldOfWarships.
            string output = Empty;
            DirectoryInfo dir;
            // This switch has a single case. Other client types do not touch _crashFiles or
            // _damps.
            switch (clientType)
            {
                case ClientType.WorldOfWarships:
                    string path = Path.Combine(clientPath, "crashes");
                    // If the crashes folder is missing, the method returns an empty string.
                    // _crashFiles and _damps are not reset and keep their earlier values.
                    if (Directory.Exists(path))
                    {
                        dir = new DirectoryInfo(path);
                        // Only the top level of the crashes folder is searched, and the files are
                        // sorted newest first by creation time. The list is kept in _crashFiles.
                        _crashFiles = dir.GetFiles("*.crash", SearchOption.TopDirectoryOnly).OrderByDescending(file => file.CreationTime).ToList();
                        foreach (var file in _crashFiles)
                        {
                            // Each crash produces one block: "-[name.crash]-", a newline, the file
                            // text read as 1251, a newline, then "-----------" and a newline. For
                            // two files this yields two such blocks, with the newest first.
                            output += String.Format("-[{0}]-", file.Name) + Environment.NewLine;
                            output += FileManager.ReadStringFromFile(file.FullName, System.Text.Encoding.GetEncoding(1251)) + Environment.NewLine;
                            output += "-----------" + Environment.NewLine;
                        }
                        // The .dmp files are only listed here, newest first, in _damps. Their
                        // contents are not added to the output.
                        _damps = dir.GetFiles("*.dmp", SearchOption.TopDirectoryOnly).OrderByDescending(file => file.CreationTime).ToList();

                    }

                    // The joined crash text is returned, or an empty string if the folder had no
                    // .crash files.
                    return output;
            }
            return output;
        }
    }
}
