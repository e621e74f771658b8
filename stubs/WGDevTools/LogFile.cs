// Replacement for WGDevTools.model.LogFile of the maker's WGDevTools library, which can't be had:
// the members that TalnoNor reads and writes, written from its callers.
using System;
using System.Collections.Generic;

namespace WGDevTools.model
{
    /// <summary>
    /// What one report holds: the check's own log, the client's identity, the files found changed
    /// or missing, and the logs, settings files and diagnostics collected for the report. Every
    /// member is a framework type, so the whole object serializes into a report file.
    /// </summary>
    [Serializable]
    public class LogFile
    {
        // The check itself.
        public string TalnoNorLog { get; set; }
        public string TalnoNorExceptions { get; set; }
        public string CreationTime { get; set; }
        public bool? ClientIsChecked { get; set; }
        public string ClientRecovery { get; set; }
        public string FileRecovery { get; set; }

        // The client.
        public string ClientName { get; set; }
        public string ClientRegion { get; set; }
        public string ClientPath { get; set; }
        public string ClientWasInstalled { get; set; }

        // Files found changed, missing or foreign, one path a line.
        public string FileModified { get; set; }
        public string FileDidntExists { get; set; }
        public string FileLocaleModified { get; set; }
        public string FileLocaleDidntExists { get; set; }
        public string FileLauncherModified { get; set; }
        public string FileLauncherDidntExists { get; set; }
        public string FoundModificationFile { get; set; }
        public string FoundThirdPartyFile { get; set; }

        // The client's logs and settings files.
        public string PythonLog { get; set; }
        public string DebugLog { get; set; }
        public string ClientrunnerLog { get; set; }
        public string CaliberLogs { get; set; }
        public string TWALogs { get; set; }
        public string VersionXml { get; set; }
        public string AppTypeXml { get; set; }
        public string AppManifest { get; set; }
        public string EngineConfigXml { get; set; }
        public string GuiUrlsXml { get; set; }
        public string LocaleConfigXml { get; set; }
        public string MetadataXml { get; set; }
        public string GameInfoXml { get; set; }
        public string GameInfoXmlBak { get; set; }
        public string Preferences { get; set; }
        public string PreferencesBak { get; set; }
        public string WOTLauncherCfg { get; set; }
        public string WOTLauncherLog { get; set; }
        public string WOTLauncherLogBak { get; set; }
        public string EVRETIALog { get; set; }
        public string EVRETIANotificationsXml { get; set; }
        public string EVRETIAPreferencesXml { get; set; }
        public string EVRETIAPreferencesXmlBak { get; set; }
        public string EVRETIAReportingCfg { get; set; }
        public string EVRETIAVersionXml { get; set; }
        public string CrashesWows { get; set; }
        public Dictionary<string, byte[]> DictCrashesWows { get; set; }
        public Dictionary<string, byte[]> DictDampsWows { get; set; }

        // The PC and the network.
        public string DXDiagLog { get; set; }
        public string RuningProcesses { get; set; }
        public string InstaledPrograms { get; set; }
        public string WindowsLogs { get; set; }
        public string PowerScheme { get; set; }
        public string NetworkDiagLog { get; set; }
        public string KirplotterLog { get; set; }
        public string PathPingLog { get; set; }
        public string IpconfigLog { get; set; }
        public string PingMTULog { get; set; }
        public string ConnectionsLog { get; set; }
    }
}
