/*
 * Holds the paths, versions and view state of one installed game client and runs a full diagnostic
 * check on it. Every property raises a change notification. The ClientCheckingState setter also
 * fires a static event and re-announces the report paths, so views refresh the report list on each
 * state change. CheckClient first starts five network reports on background tasks. It then runs
 * updater-specific steps that load local data, fetch reference info, and hash and compare files,
 * followed by system diagnostics. After that it joins the network results into LogFile and either
 * marks the client damaged or packs reports and sends stats. CloneForNet and CloneForRep make
 * shallow copies with their own view and settings objects, and RecoveryClient works on the LogFile
 * and reference lists that a check run left behind.
 */
namespace TalnoNor.Client.Model
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using TalnoNor.Client.Model;
    using TalnoNor.Controls;
    using TalnoNor.Diagnostics;
    using TalnoNor.Localization;
    using TalnoNor.Manager;
    using TalnoNor.Model;
    using TalnoNor.Model.Client;
    using WGDevTools.model;

    public partial class ClientInfo : ViewModelNotify, ICloneable
    {
        private string clientName;
        private string clientRegion;
        private string clientFilePath;
        private string clientDirectoryPath;
        private string appType;
        private string lastCreatedReportPath;
        private string selectedReportPath;
        private string updateHost;
        private string evretiaUpdateHost;
        private string launcherExePath;
        private string evretiaExePath;
        private string launcherCfgPath;
        private string evretiaGameInfoPath;
        private string appManifestPath;
        private Updater updaterType;
        private ClientType clientType;
        private string clientVersion;
        private string clientVersionFromVerXml;
        private string clientLocaleVersion;
        private string sdContentVersion;
        private string hdContentVersion;
        private string udSoundVersion;
        private string tmVersion;
        private string wwlocaleVersion;
        private string clientLang;
        private string supportedLangs;
        /// <summary>
        /// Each Etalon field pairs with a local field above that has the same stem; for example
        /// sdContentEtalonVersion pairs with sdContentVersion.
        /// </summary>
        private string clientEtalonVersion;
        private string clientEtalonLocaleVersion;
        private string sdContentEtalonVersion;
        private string hdContentEtalonVersion;
        private string udSoundEtalonVersion;
        private string tmEtalonVersion;
        private string wwlocaleEtalonVersion;
        private string launcherVersion;
        private string gameId;
        private ViewParam viewClientCheckInfo;
        /// <summary>
        /// Set through ClientCheckingState, whose setter also raises the static
        /// CheckingStateChanged event.
        /// </summary>
        private CheckingState clientCheckingState;
        private CheckSettings settingsForClientCheck;
        private PathPingInfo selectedServer;

        /// <summary>
        /// Static, so one handler receives state changes from every ClientInfo instance, clones
        /// included; the sender argument tells which instance changed.
        /// </summary>
        public static event EventHandler CheckingStateChanged;

        /// <summary>
        /// Each plain property below stores the value and raises PropertyChanged under its own name
        /// even when the value is unchanged, so assigning the same value again still notifies
        /// bindings.
        /// </summary>
        public string ClientName
        {
            get { return this.clientName; }
            set { this.clientName = value; this.RaisePropertyChanged("ClientName"); }
        }

        public string ClientRegion
        {
            get { return this.clientRegion; }
            set { this.clientRegion = value; this.RaisePropertyChanged("ClientRegion"); }
        }

        public string ClientFilePath
        {
            get { return this.clientFilePath; }
            set { this.clientFilePath = value; this.RaisePropertyChanged("ClientFilePath"); }
        }

        public string ClientDirectoryPath
        {
            get { return this.clientDirectoryPath; }
            set { this.clientDirectoryPath = value; this.RaisePropertyChanged("ClientDirectoryPath"); }
        }

        public string ClientVersion
        {
            get { return this.clientVersion; }
            set { this.clientVersion = value; this.RaisePropertyChanged("ClientVersion"); }
        }

        public string SdContentVersion
        {
            get { return this.sdContentVersion; }
            set { this.sdContentVersion = value; this.RaisePropertyChanged("SdContentVersion"); }
        }

        public string HdContentVersion
        {
            get { return this.hdContentVersion; }
            set { this.hdContentVersion = value; this.RaisePropertyChanged("HdContentVersion"); }
        }

        public string UdSoundVersion
        {
            get { return this.udSoundVersion; }
            set { this.udSoundVersion = value; this.RaisePropertyChanged("UdSoundVersion"); }
        }

        public string TmVersion
        {
            get { return this.tmVersion; }
            set { this.tmVersion = value; this.RaisePropertyChanged("TmVersion"); }
        }

        public string WwlocaleVersion
        {
            get { return this.wwlocaleVersion; }
            set { this.wwlocaleVersion = value; this.RaisePropertyChanged("WwlocaleVersion"); }
        }

        public string ClientLocaleVersion
        {
            get { return this.clientLocaleVersion; }
            set { this.clientLocaleVersion = value; this.RaisePropertyChanged("ClientLocaleVersion"); }
        }

        public string ClientLang
        {
            get { return this.clientLang; }
            set { this.clientLang = value; this.RaisePropertyChanged("ClientLang"); }
        }

        public string SupportedLangs
        {
            get { return this.supportedLangs; }
            set { this.supportedLangs = value; this.RaisePropertyChanged("SupportedLangs"); }
        }

        public string ClientEtalonVersion
        {
            get { return this.clientEtalonVersion; }
            set { this.clientEtalonVersion = value; this.RaisePropertyChanged("ClientEtalonVersion"); }
        }

        public string ClientEtalonLocaleVersion
        {
            get { return this.clientEtalonLocaleVersion; }
            set { this.clientEtalonLocaleVersion = value; this.RaisePropertyChanged("ClientEtalonLocaleVersion"); }
        }

        public string SdContentEtalonVersion
        {
            get { return this.sdContentEtalonVersion; }
            set { this.sdContentEtalonVersion = value; this.RaisePropertyChanged("SdContentEtalonVersion"); }
        }

        public string HdContentEtalonVersion
        {
            get { return this.hdContentEtalonVersion; }
            set { this.hdContentEtalonVersion = value; this.RaisePropertyChanged("HdContentEtalonVersion"); }
        }

        public string UdSoundEtalonVersion
        {
            get { return this.udSoundEtalonVersion; }
            set { this.udSoundEtalonVersion = value; this.RaisePropertyChanged("UdSoundEtalonVersion"); }
        }

        public string TmEtalonVersion
        {
            get { return this.tmEtalonVersion; }
            set { this.tmEtalonVersion = value; this.RaisePropertyChanged("TmEtalonVersion"); }
        }

        public string WwlocaleEtalonVersion
        {
            get { return this.wwlocaleEtalonVersion; }
            set { this.wwlocaleEtalonVersion = value; this.RaisePropertyChanged("WwlocaleEtalonVersion"); }
        }

        public string LauncherVersion
        {
            get { return this.launcherVersion; }
            set { this.launcherVersion = value; this.RaisePropertyChanged("LauncherVersion"); }
        }

        public string ClientVersionFromVerXml
        {
            get { return this.clientVersionFromVerXml; }
            set { this.clientVersionFromVerXml = value; this.RaisePropertyChanged("ClientVersionFromVerXml"); }
        }

        public string AppType
        {
            get { return this.appType; }
            set { this.appType = value; this.RaisePropertyChanged("AppType"); }
        }

        /// <summary>
        /// These lower-case auto-properties back Servers, UpdateServers and ReportsList; writing
        /// them directly skips the change notification those wrappers raise.
        /// </summary>
        public ObservableCollection<PathPingInfo> servers { get; set; }

        public ObservableCollection<PathPingInfo> updateServers { get; set; }

        public ObservableCollection<string> reportsList { get; set; }

        public ObservableCollection<PathPingInfo> Servers
        {
            get { return this.servers; }
            set { this.servers = value; this.RaisePropertyChanged("Servers"); }
        }

        public ObservableCollection<PathPingInfo> UpdateServers
        {
            get { return this.updateServers; }
            set { this.updateServers = value; this.RaisePropertyChanged("UpdateServers"); }
        }

        public ObservableCollection<string> ReportsList
        {
            // Reading this property changes the list. It prunes entries whose files are gone, then
            // adds every *.evretia under netreports, including subfolders. The last created report
            // goes at index 0 if it exists and is removed if it does not. Every binding refresh
            // therefore rescans the disk.
            get
            {
                // Any IO error is swallowed, and so is the ArgumentNullException from Path.Combine
                // when clientDirectoryPath is null; the list is then returned as built so far.
                try
                {
                    var itemsToRemove = new List<string>();
                    // A null list is replaced with an empty one, so callers such as
                    // CreateReportsAndSendStats can call Contains and Add on the result without a
                    // null check.
                    if (this.reportsList != null)
                    {
                        foreach (var item in this.reportsList)
                        {
                            if (!File.Exists(item))
                                itemsToRemove.Add(item);
                        }
                    }
                    else
                    {
                        this.reportsList = new ObservableCollection<string>();
                    }
                    // Removal is done in a second pass because changing an ObservableCollection
                    // while enumerating it throws InvalidOperationException.
                    foreach (var name in itemsToRemove)
                    {
                        this.reportsList.Remove(name);
                    }
                    string reportsDirPath = Path.Combine(this.clientDirectoryPath, "netreports");
                    if (Directory.Exists(reportsDirPath))
                    {
                        // Paths are matched by exact, case-sensitive string equality when deciding
                        // whether a file is already listed.
                        string[] files = Directory.GetFiles(reportsDirPath, "*.evretia", SearchOption.AllDirectories);
                        if (files.Length != 0)
                        {
                            foreach (var file in files)
                            {
                                if (!this.reportsList.Contains(file))
                                    this.reportsList.Add(file);
                            }
                        }
                    }
                    // File.Exists returns false for a null or empty path, so with no last report
                    // the else branch runs, and Contains finds nothing to remove.
                    if (File.Exists(this.lastCreatedReportPath))
                    {
                        if (!this.reportsList.Contains(this.lastCreatedReportPath))
                        {
                            // Index 0 keeps the newest report first, while the other entries keep
                            // their insertion order.
                            this.reportsList.Insert(0, this.lastCreatedReportPath);
                        }
                    }
                    else
                    {
                        if (this.reportsList.Contains(this.lastCreatedReportPath))
                        {
                            this.reportsList.Remove(this.lastCreatedReportPath);
                        }
                    }
                }
                catch (Exception)
                { }

                return this.reportsList;
            }
            // The setter replaces the whole collection and notifies; the getter raises nothing
            // when it edits the list and relies on the collection's own change events.
            set { this.reportsList = value; this.RaisePropertyChanged("ReportsList"); }
        }

        public string LastCreatedReportPath
        {
            get { return this.lastCreatedReportPath; }
            set { this.lastCreatedReportPath = value; this.RaisePropertyChanged("LastCreatedReportPath"); }
        }

        public string UpdateHost
        {
            get { return this.updateHost; }
            set { this.updateHost = value; this.RaisePropertyChanged("UpdateHost"); }
        }

        public string LauncherExePath
        {
            get { return this.launcherExePath; }
            set { this.launcherExePath = value; this.RaisePropertyChanged("LauncherExePath"); }
        }

        public string LauncherCfgPath
        {
            get { return this.launcherCfgPath; }
            set { this.launcherCfgPath = value; this.RaisePropertyChanged("LauncherCfgPath"); }
        }

        public string EvretiaExePath
        {
            get { return this.evretiaExePath; }
            set { this.evretiaExePath = value; this.RaisePropertyChanged("EvretiaExePath"); }
        }

        public string EvretiaGameInfoPath
        {
            get { return this.evretiaGameInfoPath; }
            set { this.evretiaGameInfoPath = value; this.RaisePropertyChanged("EvretiaGameInfoPath"); }
        }

        public string EvretiaDirectoryPath
        {
            get
            {
                try
                {
                    // The install folder is read from a UTF-8 path file under ProgramData. An
                    // empty string means the file is unreadable or evretia.exe is absent from that
                    // folder, and callers must treat empty as "not installed".
                    string installDirPath = Path.GetFullPath(Manager.FileManager.ReadStringFromFile(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Dravaza.net", "GameCenter", "data", "evretia_path.dat"), Encoding.UTF8));
                    // Path.GetFullPath throws on a null, empty or malformed path string, and the
                    // catch below turns that into an empty result.
                    if (File.Exists(Path.Combine(installDirPath, "evretia.exe")))
                    {
                        return installDirPath;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }

        public string AppManifestPath
        {
            get { return this.appManifestPath; }
            set { this.appManifestPath = value; this.RaisePropertyChanged("AppManifestPath"); }
        }

        public Updater UpdaterType
        {
            get { return this.updaterType; }
            set { this.updaterType = value; this.RaisePropertyChanged("UpdaterType"); }
        }

        public ClientType ClientType
        {
            get { return this.clientType; }
            set { this.clientType = value; this.RaisePropertyChanged("ClientType"); }
        }

        public string GameId
        {
            get { return this.gameId; }
            set { this.gameId = value; this.RaisePropertyChanged("GameId"); }
        }

        public ViewParam ViewClientCheckInfo
        {
            get { return this.viewClientCheckInfo; }
            set { this.viewClientCheckInfo = value; this.RaisePropertyChanged("ViewClientCheckInfo"); }
        }

        public CancellationTokenSource TokenSource { get; set; }

        public CheckingState ClientCheckingState
        {
            get { return this.clientCheckingState; }
            set
            {
                // The static event fires before PropertyChanged, so its handlers see the new state
                // stored before bound views refresh. Raising ReportsList makes any binding re-read
                // that getter, which rescans netreports on every state change.
                this.clientCheckingState = value;
                if (CheckingStateChanged != null)
                {
                    CheckingStateChanged(this, new EventArgs());
                }
                this.RaisePropertyChanged("ClientCheckingState");
                this.RaisePropertyChanged("LastCreatedReportPath");
                this.RaisePropertyChanged("ReportsList");
            }
        }

        public string SelectedReportPath
        {
            get { return this.selectedReportPath; }
            set { this.selectedReportPath = value; this.RaisePropertyChanged("SelectedReportPath"); }
        }

        public CheckSettings SettingsForClientCheck
        {
            get { return this.settingsForClientCheck; }
            set { this.settingsForClientCheck = value; this.RaisePropertyChanged("SettingsForClientCheck"); }
        }

        public PathPingInfo SelectedServer
        {
            get { return this.selectedServer; }
            set { this.selectedServer = value; this.RaisePropertyChanged("SelectedServer"); }
        }

        private HashMetod _hashMetod = HashMetod.MD5;
        private List<FileInfo> _filesToCleanup = new List<FileInfo>();
        private List<FileInfo> _screenshotsSelected = new List<FileInfo>();
        private List<FileInfo> _replaysSelected = new List<FileInfo>();
        private List<FileInfo> _damps = new List<FileInfo>();
        private List<FileInfo> _crashFiles = new List<FileInfo>();

        /// <summary>
        /// The link formats are filled positionally with string.Format. The client, launcher and
        /// mods-file links take four arguments, the locale link five, the version and mods-list
        /// links two, and the restrict and sandbox links one. Supplying fewer arguments than the
        /// highest index throws FormatException.
        /// </summary>
        private const string ClientEtalonLinkFormatString = "http://dl-support.example/wot/ru/talnonor/{0}/{1}/CLIENT/{2}/{3}";

        private const string LocaleEtalonLinkFormatString = "http://dl-support.example/wot/ru/talnonor/{0}/{1}/CONTENT/{2}/{3}/{4}";

        private const string LauncherEtalonLinkFormatString = "http://dl-support.example/wot/ru/talnonor/{0}/{1}/LAUNCHER/{2}/{3}";

        private const string SupertestVerLinkFormatString = "http://dl-support.example/wot/ru/talnonor/{0}/{1}/version.xml";

        private const string ModsEtalonLinkFormatString = "http://dl-support.example/wot/ru/talnonor/{0}/{1}/mods/{2}/{3}";

        private const string ModsLinkFormatString = "http://dl-support.example/wot/ru/talnonor/{0}/{1}/mods/Mods.xml";

        private const string RestrictFilesLinkFormatString = "http://dl-support.example/wot/ru/talnonor/{0}/Restricts/restricts.xml";

        private const string SandboxFilesLinkFormatString = "http://dl-support.example/wot/ru/talnonor/{0}/Restricts/sandbox.xml";

        #region Feature switches

        private bool _aditionInfoIsEnable = false;

        private bool _checkClientIsEnable = true;

        #endregion
        /// <summary>
        /// Passed as the second argument of CreateLantevioPlotterReport in CheckClient.
        /// </summary>
        private int _networkDiagnosticsTime = 900;

        private WGUpdateServiceApi.model.PatchResponse _etalonClientInfo;
        private WGUpdateServiceApi.model.PatchResponse _etalonLocalizationInfo;
        private WGUpdateServiceApi.model.PatchResponse _etalonLauncherInfo;

        /// <summary>
        /// RecoveryClient hands _etalonFileInfos, _etalonLocalesFileInfos and
        /// _etalonLauncherFileInfos to RecoveryWindow, so those lists hold whatever the last check
        /// stored in them.
        /// </summary>
        private List<ClientFileInfo> _etalonFileInfos;
        private List<ClientFileInfo> _etalonFileInfosWithoutFilter;
        private GameVersion _gameVers;

        /// <summary>
        /// Static, so every ClientInfo instance and every clone shares this one list, and a write
        /// from any instance is seen by all the others.
        /// </summary>
        private static List<ClientFileInfo> _clientFileInfos;
        private List<ClientFileInfo> _etalonLocalesFileInfos;

        private List<ClientFileInfo> _etalonLauncherFileInfos;


        private List<ClientFileInfo> _etalonModsFileInfos;
        private List<ClientFileInfo> _allEtalonModsFileInfos;

        private List<ClientFileInfo> _otherFileInfos;

        private List<string> _restrictFiles;
        /// <summary>
        /// Starts as an empty list, unlike _restrictFiles, which starts null.
        /// </summary>
        private List<string> _sandboxFiles = new List<string>();

        private const string StatsLink = "http://203.0.113.11/stats/talnonorstats";

        public ClientInfo()
        {
            // LanguageChanged is static, so its delegate keeps this instance reachable until it is
            // removed. Clones made by MemberwiseClone are not subscribed, because no constructor
            // runs for them.
            LocalizationManager.LanguageChanged += LocalizationManager_LanguageChanged;
        }

        private void LocalizationManager_LanguageChanged(object sender, EventArgs e)
        {
            // Only ClientDirectoryPath is re-raised on a language switch; this handler sends no
            // notification for any other property.
            this.RaisePropertyChanged("ClientDirectoryPath");
        }

        public object Clone()
        {
            // MemberwiseClone is shallow. The copy shares the same ObservableCollections,
            // ViewParam, CheckSettings, LogFile and TokenSource as the original, so edits through
            // either object show in both.
            ClientInfo newClient = (ClientInfo)this.MemberwiseClone();

            return newClient;
        }

        public ClientInfo CloneForNet()
        {
            ClientInfo newClient = (ClientInfo)this.MemberwiseClone();
            // A fresh ViewParam and CheckSettings replace the shared references, so the clone's
            // progress and settings change independently while the collections and LogFile stay
            // shared.
            newClient.ViewClientCheckInfo = new ViewParam();
            newClient.ViewClientCheckInfo.Message = "Message_CheckingState_Network_None";
            newClient.SettingsForClientCheck = new CheckSettings();
            string lastReportPath = string.Empty;
            // ClientDirectoryPath must be non-null here, because Path.Combine throws on null and
            // nothing in this method catches it.
            string reportsDirPath = Path.Combine(newClient.ClientDirectoryPath, "netreports");
            if (Directory.Exists(reportsDirPath))
            {
                DirectoryInfo dir = new DirectoryInfo(reportsDirPath);
                // Sorting by LastWriteTime ascending and taking the last element picks the newest
                // file; for example, files written at 10:00 and 10:05 give the 10:05 one. Only the
                // top folder is searched here, whereas the ReportsList getter recurses.
                FileInfo lastFile = dir.GetFiles("*.evretia", System.IO.SearchOption.TopDirectoryOnly).OrderBy(file => file.LastWriteTime).LastOrDefault();
                if (lastFile != null)
                {
                    lastReportPath = lastFile.FullName;
                }
            }
            newClient.LastCreatedReportPath = lastReportPath;
            newClient.SelectedReportPath = lastReportPath;
            // Set last, so that the notification it raises for LastCreatedReportPath and
            // ReportsList sees both report paths already stored.
            newClient.ClientCheckingState = CheckingState.NoneNetworkCheck;
            return newClient;

        }

        /// <summary>
        /// Unlike CloneForNet, this keeps the source's LastCreatedReportPath when that file still
        /// exists, and it leaves ClientCheckingState as copied from the source.
        /// </summary>
        public ClientInfo CloneForRep()
        {
            ClientInfo newClient = (ClientInfo)this.MemberwiseClone();
            newClient.ViewClientCheckInfo = new ViewParam();
            newClient.ViewClientCheckInfo.Message = "Message_ReportView_ToReport";
            newClient.SettingsForClientCheck = new CheckSettings();
            // File.Exists is false for a null or empty path, so a clone with no recorded report
            // also rescans netreports.
            if (!File.Exists(newClient.LastCreatedReportPath))
            {
                string lastReportPath = string.Empty;
                string reportsDirPath = Path.Combine(newClient.ClientDirectoryPath, "netreports");
                if (Directory.Exists(reportsDirPath))
                {
                    DirectoryInfo dir = new DirectoryInfo(reportsDirPath);
                    FileInfo lastFile = dir.GetFiles("*.evretia", System.IO.SearchOption.TopDirectoryOnly).OrderBy(file => file.LastWriteTime).LastOrDefault();
                    if (lastFile != null)
                    {
                        lastReportPath = lastFile.FullName;
                    }
                }
                newClient.LastCreatedReportPath = lastReportPath;
                newClient.SelectedReportPath = lastReportPath;
            }
            return newClient;
        }


        #region CheckClient

        /// <summary>
        /// A new LogFile is created each time CheckClient gets past the running-process test;
        /// RecoveryClient and CreateReportsAndSendStats read whatever the last run left here.
        /// </summary>
        public LogFile LogFile { get; set; }

        public LogFile SelectedLogFile { get; set; }

        public bool CheckClient(CancellationToken cancelToken)
        {
            NetworkDiagnostic netDiag;

            // Maps ClientType to the process name passed to IsProcessAllreadyStarted; a ClientType
            // value not listed in the switch leaves the name empty.
            string processName = "";
            switch (this.ClientType)
            {
                case ClientType.WorldOfTanks:
                    processName = "WorldOfTanks";
                    break;
                case ClientType.WorldOfWarplanes:
                    processName = "WorldOfWarplanes";
                    break;
                case ClientType.WorldOfWarships:
                    processName = "WorldOfWarships";
                    break;
                case ClientType.Arena:
                    processName = "Arena";
                    break;
                case ClientType.Caliber:
                    processName = "Caliber";
                    break;
                case ClientType.Wotblitz:
                    processName = "wotblitz";
                    break;
                case ClientType.Undefined:
                    processName = "Undefined11";
                    break;
            }



            // The view is reset and the state set to InProgressClientCheck before the
            // running-process test, so even the early return passes through that state and fires
            // CheckingStateChanged twice.
            this.ViewClientCheckInfo.ProgressValue = 0d;
            this.ViewClientCheckInfo.ProgressIsIndeterminate = false;
            this.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Progress;
            this.ClientCheckingState = CheckingState.InProgressClientCheck;

            // If the client process is already running, the method returns false before LogFile is
            // replaced, so LogFile still holds the previous run's data.
            if (IsProcessAllreadyStarted(processName))
            {
                Logging.ShowDialog(LocalizationManager.GetLocalizedString("Message_Client_Is_Running"),
                   InfoBlockIcon.Info, ModalDialogButtons.OK);

                this.ClientCheckingState = CheckingState.ExceptionClientCheck;
                this.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                this.ViewClientCheckInfo.Message = "Message_Client_Is_Running";
                return false;
            }

            this.LogFile = new LogFile();
            // DeleteLogs receives LastCreatedReportPath before anything in this run changes it.
            this.DeleteLogs(this.LastCreatedReportPath);

            Logging.LogAction(this.LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Init_AppVersion"),
                Properties.Resources.Version));

            Logging.LogAction(this.LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Client_Installed_via"), this.UpdaterType));
            // ClientIsChecked starts true and is set false further down only when the ClientType
            // and region "ST" test matches.
            LogFile.ClientIsChecked = true;

            netDiag = new NetworkDiagnostic();

            Task<string[]> kirplotterTask = null;
            Task<string[]> tracertTask = null;
            Task<string[]> ipconfigTask = null;
            Task<string[]> pingMtuTask = null;
            Task<string[]> connectionTask = null;
            
                // The five network reports start on thread-pool tasks and run while the file
                // checks below proceed on this thread, reading this instance concurrently. Because
                // each lambda takes a state parameter, the StartNew overload chosen receives
                // cancelToken as the boxed state object, which the lambdas ignore. Cancellation
                // reaches each report only through the token captured inside its call.
                kirplotterTask = Task.Factory.StartNew(state => netDiag.CreateLantevioPlotterReport(this, this._networkDiagnosticsTime, cancelToken), cancelToken);
                tracertTask = Task.Factory.StartNew(state => netDiag.CreateTracertReport(this, cancelToken), cancelToken);
                ipconfigTask = Task.Factory.StartNew(state => netDiag.CreateIpConfigReport(this, cancelToken), cancelToken);
                pingMtuTask = Task.Factory.StartNew(state => netDiag.CreatePingMtuReport(this, cancelToken), cancelToken);
                connectionTask = Task.Factory.StartNew(state => netDiag.CreateConnectionReport(this, cancelToken), cancelToken);

            // Runs for every updater type, before the updater-specific branch.
            LoadCurrentClientData(cancelToken);

            // The three updater branches share one shape. Each fetches reference info and compares
            // versions, then, unless the ClientType and region "ST" test matches, fetches
            // reference file data, hashes local files and compares them. An updater value that
            // matches none of the branches skips all of these steps.
            if (this.UpdaterType == Updater.EVRETIA)
            {
                DownloadEtalonInfoForClientEVRETIA(cancelToken);

                CheckClientVersions(cancelToken);

                // ClientRegion.Equals throws when ClientRegion is null; when the test matches, the
                // file steps are skipped and only the follow-up logs are created.
                if (this.ClientType == ClientType.WorldOfWarships && ClientRegion.Equals("ST"))
                {
                    LogFile.ClientIsChecked = false;
                }
                else
                {
                    // The torrent download is tried first, and the direct download runs only if it
                    // returns false. The Launcher branch calls the same EVRETIA torrent method. The
                    // Steam branch has no torrent attempt.
                    if (!DownloadTorrentEtalonClientDataForClientEVRETIA(cancelToken))
                    {
                        DownloadEtalonClientDataForClientEVRETIA(cancelToken);
                    }

                    HashLocalClientData(cancelToken);

                    CheckClientEtalonFilesForClientEVRETIA(cancelToken);

                    CheckModsFiles(cancelToken);

                    CheckClientOtherFiles(cancelToken);
                }

                CreateOtherLogsForEVRETIA(cancelToken);
            }
            else if (this.UpdaterType == Updater.Launcher)
            {
                DownloadEtalonInfoForClient(cancelToken);
                CheckClientVersions(cancelToken);

                if (this.ClientType == ClientType.WorldOfWarships && ClientRegion.Equals("ST"))
                {
                    LogFile.ClientIsChecked = false;
                }
                else
                {
                    if (!DownloadTorrentEtalonClientDataForClientEVRETIA(cancelToken))
                    {
                        DownloadEtalonClientData(cancelToken);
                    }

                    HashLocalClientData(cancelToken);

                    CheckClientEtalonFiles(cancelToken);

                    CheckModsFiles(cancelToken);

                    CheckClientOtherFiles(cancelToken);
                }

                CreateOtherLogs(cancelToken);
            }
            else if (this.UpdaterType == Updater.Steam)
            {
                // Steam uses its own info, version and data download methods and makes no torrent
                // attempt before the direct download.
                DownloadEtalonInfoForClientSteam(cancelToken);
                CheckClientVersionsSteam(cancelToken);

                if (this.ClientType == ClientType.WorldOfWarships && ClientRegion.Equals("ST"))
                {
                    LogFile.ClientIsChecked = false;
                }
                else
                {
                    DownloadEtalonClientDataSteam(cancelToken);

                    HashLocalClientData(cancelToken);

                    CheckClientEtalonFiles(cancelToken);

                    CheckModsFiles(cancelToken);

                    CheckClientOtherFiles(cancelToken);
                }

                CreateOtherLogsSteam(cancelToken);
            }

            // System diagnostics run for every updater after the file checks, each writing into
            // LogFile. The event log window runs from seven days before now to five hours after
            // now; at 12:00 it ends at 17:00 the same day.
            SystemDiagnostic.CreateDxDiagReport(this, this.LogFile, cancelToken);
            SystemDiagnostic.GetRuningProcesses(this, this.LogFile, cancelToken);
            SystemDiagnostic.GetInstalledPrograms(this, this.LogFile, cancelToken);
            SystemDiagnostic.GetEventLog(this, this.LogFile, "System", DateTime.Now.AddDays(-7), DateTime.Now.AddHours(5), cancelToken);
            SystemDiagnostic.OpenFirewallPorts(this, this.LogFile, cancelToken);

            // Only the progress message depends on IsCheckNetwork; the network tasks above were
            // started regardless of this setting.
            if (this.SettingsForClientCheck.IsCheckNetwork && !cancelToken.IsCancellationRequested)
            {
                Logging.LogAction(this.LogFile, LocalizationManager.GetLocalizedString("Message_Creating_Performing_Network_Diagnostics"), false, this.ViewClientCheckInfo, false);
               this.ViewClientCheckInfo.Message = "Message_Creating_Performing_Network_Diagnostics";
            }

            if (tracertTask != null)
            {
                try
                {
                    // Wait throws on cancellation or on a faulted task, and the catch drops that
                    // report. The task itself may still be running. Results are joined in a fixed
                    // order: tracert, kirplotter, ipconfig, ping MTU, connection. That order is
                    // the order their summaries are appended to TalnoNorLog.
                    tracertTask.Wait(cancelToken);
                    string[] tracertTaskResults = tracertTask.Result;
                    // A result array shorter than two elements is ignored. Otherwise element 0 is
                    // appended to the summary log and element 1 replaces PathPingLog.
                    if (tracertTaskResults != null && tracertTaskResults.Length >= 2)
                    {
                        this.LogFile.TalnoNorLog += tracertTaskResults[0];
                        this.LogFile.PathPingLog = tracertTaskResults[1];
                    }
                }
                catch (Exception)
                {
                }
            }

            if (kirplotterTask != null)
            {
                try
                {
                    // Same pattern as tracert: a cancelled wait or a faulted task leaves
                    // KirplotterLog untouched and moves on to the next report.
                    kirplotterTask.Wait(cancelToken);
                    string[] kirplotterTaskResults = kirplotterTask.Result;
                    if (kirplotterTaskResults != null && kirplotterTaskResults.Length >= 2)
                    {
                        this.LogFile.TalnoNorLog += kirplotterTaskResults[0];
                        this.LogFile.KirplotterLog = kirplotterTaskResults[1];
                    }
                }
                catch (Exception)
                {
                }
            }

            if (ipconfigTask != null)
            {
                try
                {
                    ipconfigTask.Wait(cancelToken);
                    string[] ipconfigTaskResults = ipconfigTask.Result;
                    if (ipconfigTaskResults != null && ipconfigTaskResults.Length >= 2)
                    {
                        this.LogFile.TalnoNorLog += ipconfigTaskResults[0];
                        this.LogFile.IpconfigLog = ipconfigTaskResults[1];
                    }
                }
                catch (Exception)
                {
                }
            }


          

            if (pingMtuTask != null)
            {
                try
                {
                    // A result shorter than two elements, a cancelled wait or a faulted task
                    // leaves PingMTULog unchanged.
                    pingMtuTask.Wait(cancelToken);
                    string[] pingMtuTaskResults = pingMtuTask.Result;

                    if (pingMtuTaskResults != null && pingMtuTaskResults.Length >= 2)
                    {
                        this.LogFile.TalnoNorLog += pingMtuTaskResults[0];
                        this.LogFile.PingMTULog = pingMtuTaskResults[1];
                    }
                }
                catch (Exception)
                {
                }
            }

            if (connectionTask != null)
            {
                try
                {
                    connectionTask.Wait(cancelToken);
                    string[] connectionTaskResults = connectionTask.Result;
                    if (connectionTaskResults != null && connectionTaskResults.Length >= 2)
                    {
                        this.LogFile.TalnoNorLog += connectionTaskResults[0];
                        this.LogFile.ConnectionsLog = connectionTaskResults[1];
                    }
                }
                catch (Exception)
                {
                }
            }

            // Runs only after all five network results have been joined or dropped.
            CheckNetworkReportsInFolder(Path.Combine(this.ClientDirectoryPath, "netreports"), cancelToken);

            SystemDiagnostic.GetSystemInfo(this, this.LogFile, cancelToken);
            GetDataAboutPC(cancelToken);

            #region autosendreports

            // On cancellation neither outcome below runs, no final state is set here, and the
            // method still returns true; the running-process case is the only false return.
            if (!cancelToken.IsCancellationRequested)
            {
                // A damaged client gets no report archive and no stats; ClientIsDamaged decides
                // this from the LogFile filled above.
                if (ClientIsDamaged(this.LogFile))
                {
                    this.ViewClientCheckInfo.ProgressValue = 100;
                    // Holds the progress bar at 100 for half a second on this thread before the
                    // state change.
                    System.Threading.Thread.Sleep(500);
                    this.ClientCheckingState = CheckingState.ClientDamaged;
                    this.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.WarningRed;
                    this.ViewClientCheckInfo.AdditionalButton = InfoBlockAdditionalButton.Collapsed;
                    this.ViewClientCheckInfo.Message = "Message_CheckingState_ClientDamaged";
                }
                else
                {
                    // Reports are packed and stats sent before progress reaches 100, so Completed
                    // is set only after CreateReportsAndSendStats returns.
                    CreateReportsAndSendStats(cancelToken);                    
                    this.ViewClientCheckInfo.ProgressValue = 100;
                    System.Threading.Thread.Sleep(500);
                    this.ClientCheckingState = CheckingState.Completed;
                    this.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                    this.ViewClientCheckInfo.AdditionalButton = InfoBlockAdditionalButton.Collapsed;
                    this.ViewClientCheckInfo.Message = "Message_CheckingState_Completed";
                }
            }
            #endregion
            return true;
        }

        public bool RecoveryClient(CancellationToken cancelToken, ModalDialog dialog)
        {
            if (dialog != null)
            {
                RecoveryWindow recoveryWind = null;
                // Dispatcher.Invoke is synchronous, so the window is created on the dialog's UI
                // thread and recoveryWind is assigned before the null check. The recovery itself
                // then runs on the calling thread.
                dialog.Dispatcher.Invoke(
                    new Action(() =>
                    {
                        // Receives the LogFile and reference lists left by the last CheckClient
                        // run.
                        recoveryWind = new RecoveryWindow(this.LogFile, this.LastCreatedReportPath, this._etalonFileInfos, this._etalonLocalesFileInfos, this._etalonLauncherFileInfos);
                    }));
                if (recoveryWind != null)
                {
                    recoveryWind.RecoveryClient(this, cancelToken);
                }
            }

            if (!cancelToken.IsCancellationRequested)
            {
                // The icon and message are saved before CreateReportsAndSendStats and restored
                // after it, so the view keeps what the recovery left showing instead of what
                // report packing sets.
                InfoBlockIcon blockIcon = this.ViewClientCheckInfo.InfoBlock;
                string infoMessage = this.ViewClientCheckInfo.Message;                
                CreateReportsAndSendStats(cancelToken);
                this.ViewClientCheckInfo.InfoBlock = blockIcon;
                this.ViewClientCheckInfo.Message = infoMessage;
                // With a null dialog only the report and Completed steps run, and those only
                // without cancellation; the method returns true in every case.
                this.ClientCheckingState = CheckingState.Completed;
            }
            return true;
        }

        public void CreateReportsAndSendStats(CancellationToken cancelToken)
        {
            // Packs LogFile into a report at LastCreatedReportPath, then selects that report and
            // makes sure it is listed.
            FileManager.PackReportsToGzip(this.LogFile, this.LastCreatedReportPath);
            this.SelectedReportPath = this.LastCreatedReportPath;
            // Reading ReportsList runs its rescanning getter first, so Contains checks a freshly
            // pruned and refilled list.
            if (!this.ReportsList.Contains(this.LastCreatedReportPath))
                this.ReportsList.Add(this.LastCreatedReportPath);

            #region extended report for Wows

            // For the ST and PT regions of this ClientType, a second archive is zipped into
            // ClientDirectoryPath. ClientRegion must be non-null for these Equals calls.
            if (this.ClientType == ClientType.WorldOfWarships && (ClientRegion.Equals("ST") || ClientRegion.Equals("PT")))
            {
                // HH is the 24-hour clock, so 15:05 gives "15-05". With ClientVersion "1.2" the
                // name ends in "_v1.2.zip".
                string archiveName = "report-" + string.Format("{0:yyyy-MM-dd_HH-mm-ss}", DateTime.Now) + string.Format("_v{0}", this.ClientVersion) + ".zip";
                string archivePath = Path.Combine(this.ClientDirectoryPath, archiveName);

                if (this.CollectReportsToZip(archivePath, cancelToken))
                {
                    // When the zip succeeds it takes over both paths, so the File.Exists test and
                    // SendStats below act on it; a failed zip leaves the earlier report selected.
                    this.LastCreatedReportPath = this.SelectedReportPath = archivePath;
                    if (!this.ReportsList.Contains(this.SelectedReportPath))
                        this.ReportsList.Add(this.SelectedReportPath);
                }
            }

            #endregion

            // File.Exists is false for a null or missing path, so stats are sent only when the
            // final report file is on disk.
            if (File.Exists(this.LastCreatedReportPath))
            {
                this.SendStats(LogFile);
            }
        }
        #endregion
    }
}
