/*
 * Finds the game clients installed on Windows and builds a ClientInfo for each one from the files
 * in its folder. FindClientsInRegistry collects candidate folders from three sources: registry
 * values that mention the executable, the game center's preferences, and the folders under Steam's
 * steamapps\common. It keeps the folders where the executable exists, merges duplicates and passes
 * each one to GetClientInfo. GetClientInfo picks the updater by checking, in this order, for a
 * steamapps path, then game_info.xml, then the launcher's .cfg. Steam and launcher clients go
 * through ReadLauncherCfg, which loads the folder into the inherited ClientData state and copies
 * it out, so that state is overwritten for each client.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Microsoft.Win32;
using TalnoNor.Client.Model;
using TalnoNor.Model;
using TalnoNor.Model.AppConfig.EVRETIA;
using TalnoNor.Model.Client;

namespace TalnoNor.Manager
{
    /// <summary>
    /// ClientData's requests to the update servers, and the search for the installed clients: what
    /// a client's folder holds becomes its ClientInfo.
    /// </summary>
    public class ClientManager : ClientData
    {
        /// <summary>
        /// The installed clients of the game: the folders that the registry (the programs' uninstall
        /// entries and the shell's lists of started programs), the game center's preferences and
        /// Steam's library name, where the game's executable stands.
        /// </summary>
        public List<ClientInfo> FindClientsInRegistry(ClientType clientType)
        {
            string exeName = GetExeName(clientType);
            var folders = new List<string>();
            var registryManager = new RegistryManager();
            // Each key is disposed by the using below once its values have been searched. Keys
            // that are missing never reach this loop.
            foreach (RegistryKey key in SearchedKeys())
            {
                using (key)
                {
                    foreach (RegFindValue found in registryManager.RegFindList(key, exeName))
                    {
                        // Some keys keep the path in the value data and others in the value name,
                        // so FindIn picks which text to scan. The lazy pattern stops at the first
                        // occurrence of the exe name. For example, "C:\Games\WoT\WorldOfTanks.exe"
                        // -x gives C:\Games\WoT\WorldOfTanks.exe, whose folder is C:\Games\WoT.
                        Match path = Regex.Match(found.FindIn == RegFindIn.Value ? found.Value : found.ValueName, @"[A-Za-z]:\\[^""*?<>|]*?" + Regex.Escape(exeName), RegexOptions.IgnoreCase);
                        if (path.Success)
                        {
                            folders.Add(Path.GetDirectoryName(path.Value));
                        }
                    }
                }
            }
            // These sources list whole game folders rather than paths to the executable, so they
            // are added unchecked and filtered below like the registry hits.
            folders.AddRange(GetEvretiaGameFolders());
            folders.AddRange(GetSteamGameFolders());

            // GetFullPath, the trimmed trailing backslash and a case-insensitive Distinct together
            // merge spellings such as C:\Games\WoT\ and c:\games\wot into one client. Folders
            // without the executable are dropped.
            return folders.Where(folder => File.Exists(Path.Combine(folder, exeName)))
                          .Select(folder => Path.GetFullPath(folder).TrimEnd('\\'))
                          .Distinct(StringComparer.OrdinalIgnoreCase)
                          .Select(GetClientInfo)
                          .ToList();
        }

        /// <summary>
        /// A ClientInfo for the client in the folder: its game, how it was installed, its versions,
        /// language, region and update server, read from the files in the folder. Null when no
        /// game's executable is there.
        /// </summary>
        public ClientInfo GetClientInfo(string clientDirectoryPath)
        {
            // Every type except Undefined is tried in enum order, and the first one whose
            // executable is in the folder wins. If a folder holds several executables, that order
            // decides the type.
            ClientType clientType = Enum.GetValues(typeof(ClientType)).Cast<ClientType>().FirstOrDefault(type => type != ClientType.Undefined && File.Exists(Path.Combine(clientDirectoryPath, GetExeName(type))));
            if (clientType == ClientType.Undefined)
            {
                return null;
            }

            // version.xml and app_type.xml are read for every updater kind. A missing or
            // unparseable file gives null, and a null AppType falls back to the type's default.
            var client = new ClientInfo()
            {
                ClientDirectoryPath = clientDirectoryPath,
                ClientFilePath = Path.Combine(clientDirectoryPath, GetExeName(clientType)),
                ClientType = clientType,
                ClientName = clientType.ToString(),
                ViewClientCheckInfo = new ViewParam(),
                SettingsForClientCheck = new CheckSettings(),
                LastCreatedReportPath = Path.Combine(clientDirectoryPath, "netreports", "report.evretia"),
                ClientVersionFromVerXml = ReadXmlValue(Path.Combine(clientDirectoryPath, "version.xml"), "//version"),
                AppType = ReadXmlValue(Path.Combine(clientDirectoryPath, "app_type.xml"), "//app_type") ?? GetDefaultAppType(clientType)
            };

            string gameInfoPath = Path.Combine(clientDirectoryPath, "game_info.xml");
            string launcherCfgPath = Path.Combine(clientDirectoryPath, GetLauncherName(clientType) + ".cfg");
            // A path inside steamapps is treated as Steam even when the folder also holds
            // game_info.xml or a launcher .cfg, because this check comes first.
            if (clientDirectoryPath.IndexOf(@"\steamapps\", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                client.UpdaterType = Updater.Steam;
                // The XML is null because GetClientRegionFromXmlString returns "Steam" before it
                // reads anything.
                client.ClientRegion = GetClientRegionFromXmlString(null, clientType, Updater.Steam);
                client.AppManifestPath = GetSteamAppManifest(clientDirectoryPath);
                ReadLauncherCfg(client);
            }
            else if (File.Exists(gameInfoPath))
            {
                client.UpdaterType = Updater.EVRETIA;
                client.EvretiaGameInfoPath = gameInfoPath;
                client.EvretiaExePath = Path.Combine(client.EvretiaDirectoryPath, "evretia.exe");
                string gameInfo = File.ReadAllText(gameInfoPath, Encoding.UTF8);
                client.ClientRegion = GetClientRegionFromXmlString(gameInfo, clientType, Updater.EVRETIA);
                XmlDocument xDoc = LoadXml(gameInfo);
                client.GameId = SelectText(xDoc, "//game/id");
                client.ClientLang = SelectText(xDoc, "//game/localization");
                client.UpdateHost = SelectText(xDoc, "//game/update_urls/value");
                client.ClientVersion = SelectText(xDoc, "//part_versions/version[@name='client']/@installed");
                client.ClientLocaleVersion = SelectText(xDoc, "//part_versions/version[@name='locale']/@installed");
                client.SdContentVersion = SelectText(xDoc, "//part_versions/version[@name='sdcontent']/@installed");
                client.HdContentVersion = SelectText(xDoc, "//part_versions/version[@name='hdcontent']/@installed");
                client.UdSoundVersion = SelectText(xDoc, "//part_versions/version[@name='udsound']/@installed");
            }
            else if (File.Exists(launcherCfgPath))
            {
                client.UpdaterType = Updater.Launcher;
                client.LauncherCfgPath = launcherCfgPath;
                client.LauncherExePath = Path.Combine(clientDirectoryPath, GetLauncherName(clientType) + ".exe");
                client.ClientRegion = GetClientRegionFromXmlString(File.ReadAllText(launcherCfgPath), clientType, Updater.Launcher);
                ReadLauncherCfg(client);
            }
            else
            {
                client.UpdaterType = Updater.Undefined;
                client.ClientRegion = GetClientRegionFromXmlString(null, clientType, Updater.Undefined);
            }

            // Only the host name of an absolute update URL becomes a server entry. An empty, null
            // or relative UpdateHost leaves the list empty.
            client.Servers = new ObservableCollection<PathPingInfo>();
            Uri updateHost;
            if (Uri.TryCreate(client.UpdateHost, UriKind.Absolute, out updateHost))
            {
                client.Servers.Add(new PathPingInfo(updateHost.Host, updateHost.Host));
            }
            client.ClientCheckingState = CheckingState.NoneClientCheck;
            return client;
        }

        /// <summary>
        /// The region written in a client's XML: for the game center, the realm in the game's id
        /// (WOT.RU.PRODUCTION: RU); for a launcher, the one its supported languages mark, by the
        /// game's rules; for Steam, "Steam". "unknown" when the XML names none or the kind is none
        /// of these.
        /// </summary>
        public string GetClientRegionFromXmlString(string xmlString, ClientType clientType, Updater updater)
        {
            if (updater == Updater.Steam)
            {
                return "Steam";
            }
            // A null or malformed string gives an empty document, so every SelectText below
            // returns null and the region comes out as "unknown".
            XmlDocument xDoc = LoadXml(xmlString);
            if (updater == Updater.EVRETIA)
            {
                // A lower-case id such as wot.eu.production gives "EU". An id with no dot, or with
                // nothing after the first dot, gives "unknown".
                string[] id = (SelectText(xDoc, "//game/id") ?? string.Empty).Split('.');
                return id.Length > 1 && id[1].Length > 0 ? id[1].ToUpperInvariant() : "unknown";
            }
            if (updater == Updater.Launcher)
            {
                string langs = SelectText(xDoc, "//supported_langs") ?? string.Empty;
                // Contains matches substrings, so a code is found anywhere in the text, even
                // inside a longer code. The checks run in order and the first match wins.
                Func<string, bool> has = lang => langs.Contains(lang);
                switch (clientType)
                {
                    case ClientType.WorldOfTanks:
                    case ClientType.WorldOfWarplanes:
                        if (has("ru")) return "RU";
                        if (has("ro")) return "EU";
                        if (has("es_ar")) return "NA";
                        // With langs "ko,zh_sg", World of Tanks skips KR and returns ASIA on the
                        // next line, while World of Warplanes returns KR.
                        if (has("ko") && (clientType == ClientType.WorldOfWarplanes || !has("zh_sg"))) return "KR";
                        if (has("zh_sg")) return "ASIA";
                        break;
                    case ClientType.WorldOfWarships:
                        if (has("ru")) return "RU";
                        // EU needs both pl and de. With only one of them, the check falls through
                        // to the NA, KR and ASIA tests.
                        if (has("pl") && has("de")) return "EU";
                        if (has("es_mx")) return "NA";
                        if (has("ko")) return "KR";
                        if (has("ja")) return "ASIA";
                        break;
                }
            }
            return "unknown";
        }

        /// <summary>
        /// Versions, language, supported languages and update server from the client's launcher
        /// configuration, and the app type from app_type.xml, as ClientData reads them; the UD sound
        /// version from the configuration's udsound_ver.
        /// </summary>
        private void ReadLauncherCfg(ClientInfo client)
        {
            try
            {
                // LoadCurrentClientData fills properties of this instance rather than of the
                // client. The copying that follows has to happen right after it, before another
                // folder is loaded.
                LoadCurrentClientData(client.ClientDirectoryPath);
            }
            catch (Exception)
            {
                // A configuration that isn't XML leaves the values ClientData starts with.
            }
            client.ClientVersion = ClientVersion;
            client.ClientLocaleVersion = LocaleVersion;
            client.ClientLang = LocaleLang;
            client.SupportedLangs = SupportedLangs;
            client.SdContentVersion = SdcontentVersion;
            client.HdContentVersion = HdcontentVersion;
            client.LauncherVersion = LauncherVersion;
            client.UpdateHost = UpdateHost;
            client.AppType = ClientAppType;
            // The .cfg is read a second time here for the one value that the inherited properties
            // don't hold.
            client.UdSoundVersion = ReadXmlValue(Path.Combine(client.ClientDirectoryPath, GetLauncherName(client.ClientType) + ".cfg"), "//udsound_ver");
        }

        /// <summary>
        /// Both the 64-bit and the 32-bit views of HKLM are opened, so that uninstall entries
        /// written by 32-bit and 64-bit installers are both searched. The two HKCU lists record
        /// programs that have been started, keyed by their executable path.
        /// </summary>
        private static IEnumerable<RegistryKey> SearchedKeys()
        {
            const string uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            var keys = new List<RegistryKey>()
            {
                Registry.CurrentUser.OpenSubKey(uninstall),
                RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(uninstall),
                RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(uninstall),
                Registry.CurrentUser.OpenSubKey(@"Software\Classes\Local Settings\Software\Microsoft\Windows\Shell\MuiCache"),
                Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Compatibility Assistant\Store")
            };
            // OpenSubKey returns null for a key that doesn't exist, and those entries are removed
            // here.
            return keys.Where(key => key != null);
        }

        /// <summary>
        /// The working folders of the games that the game center installed, from its preferences.
        /// </summary>
        private static IEnumerable<string> GetEvretiaGameFolders()
        {
            try
            {
                // The game center's own folder is read from a file under ProgramData, trimmed, and
                // used to locate preferences.xml. Any missing file, bad XML or missing element
                // lands in the catch and gives no folders.
                string evretiaDirectory = FileManager.ReadStringFromFile(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Dravaza.net", "GameCenter", "data", "evretia_path.dat"), Encoding.UTF8);
                EvretiaPreferences preferences = Serialize.DeserializeFromXmlString<EvretiaPreferences>(FileManager.ReadStringFromFile(Path.Combine(evretiaDirectory.Trim(), "preferences.xml"), Encoding.UTF8));
                // Games whose working folder is empty are left out, because they would not resolve
                // to a path on disk.
                return preferences.Application.Games_manager.Games.Game.Select(game => game.Working_dir).Where(folder => !String.IsNullOrEmpty(folder)).ToList();
            }
            catch (Exception)
            {
                return Enumerable.Empty<string>();
            }
        }

        private static IEnumerable<string> GetSteamGameFolders()
        {
            try
            {
                // Without the SteamPath value the cast yields null and Replace throws, which the
                // catch turns into no folders. Steam stores the path with forward slashes, and
                // Replace converts them to backslashes.
                string steamApps = Path.Combine(((string)Registry.GetValue(@"HKEY_CURRENT_USER\Software\Valve\Steam", "SteamPath", null)).Replace('/', '\\'), "steamapps", "common");
                // Every game folder under common is returned, and FindClientsInRegistry later
                // keeps only those that hold the executable.
                return Directory.GetDirectories(steamApps);
            }
            catch (Exception)
            {
                return Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// The steamapps\appmanifest_*.acf whose installdir is the client's folder.
        /// </summary>
        private static string GetSteamAppManifest(string clientDirectoryPath)
        {
            try
            {
                // Two levels up from steamapps\common\<game> is the steamapps folder, which holds
                // the appmanifest files.
                string steamApps = Path.GetDirectoryName(Path.GetDirectoryName(clientDirectoryPath.TrimEnd('\\')));
                // Matches the manifest line "installdir", two tabs, then the folder name in
                // quotes. For C:\Steam\steamapps\common\Game this is "installdir"\t\t"Game".
                string installDir = "\"installdir\"\t\t\"" + Path.GetFileName(clientDirectoryPath.TrimEnd('\\')) + "\"";
                // The first manifest containing that line is returned. If none does, or the folder
                // can't be read, the result is null.
                return Directory.GetFiles(steamApps, "appmanifest_*.acf").FirstOrDefault(manifest => File.ReadAllText(manifest).IndexOf(installDir, StringComparison.OrdinalIgnoreCase) >= 0);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string GetExeName(ClientType clientType)
        {
            // Every other type uses its enum name, so WorldOfTanks looks for WorldOfTanks.exe.
            return clientType == ClientType.Wotblitz ? "wotblitz.exe" : clientType + ".exe";
        }

        private static string GetLauncherName(ClientType clientType)
        {
            // Every type other than the tanks and warplanes clients, Wotblitz included, gets the
            // WoWSLauncher name.
            return clientType == ClientType.WorldOfTanks ? "WoTLauncher" : clientType == ClientType.WorldOfWarplanes ? "WoWPLauncher" : "WoWSLauncher";
        }

        /// <summary>
        /// The client type that the check asks the update server about, where app_type.xml names
        /// none.
        /// </summary>
        private static string GetDefaultAppType(ClientType clientType)
        {
            // Warships defaults to "ultra", tanks and warplanes to "hd", and any other type to
            // "full".
            return clientType == ClientType.WorldOfWarships ? "ultra" : clientType == ClientType.WorldOfTanks || clientType == ClientType.WorldOfWarplanes ? "hd" : "full";
        }

        private static string ReadXmlValue(string path, string xPath)
        {
            return File.Exists(path) ? SelectText(LoadXml(FileManager.ReadStringFromFile(path, Encoding.UTF8)), xPath) : null;
        }

        private static XmlDocument LoadXml(string xmlString)
        {
            // With no resolver, DTDs and external entities aren't fetched. A failed parse leaves
            // the document empty, so callers get null values instead of an exception.
            var xDoc = new XmlDocument() { XmlResolver = null };
            try
            {
                xDoc.LoadXml(xmlString);
            }
            catch (Exception)
            {
            }
            return xDoc;
        }

        private static string SelectText(XmlDocument xDoc, string xPath)
        {
            // The XPath is evaluated from the root element, and the "//" paths used here search
            // the whole document. An empty document has no root element and yields null.
            XmlNode xNode = xDoc.DocumentElement == null ? null : xDoc.DocumentElement.SelectSingleNode(xPath);
            // For an attribute path such as @installed, InnerText is the attribute's value.
            // Surrounding whitespace is trimmed.
            return xNode == null ? null : xNode.InnerText.Trim();
        }
    }
}
