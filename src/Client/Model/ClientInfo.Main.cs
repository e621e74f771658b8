/*
 * Builds a diagnostic report for a locally installed game client and its network link to a
 * selected server. NetworkDiag drives a run: it resets the progress view, starts a fresh LogFile,
 * loads local client data, collects updater-specific logs and system diagnostics, runs a network
 * test with LantevioPlotter, and packs the LogFile into a report under the client's netreports
 * folder. LogFile and ViewClientCheckInfo are shared state that each step appends to or updates.
 * DownloadEtalonInfoForClientEVRETIA asks the update host for reference versions for the current
 * ClientType and stores them in the etalon fields. The remaining helpers send stats on a separate
 * thread, delete log files and test for a running process by name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using TalnoNor.Diagnostics;
using TalnoNor.Manager;
using TalnoNor.Model;
using TalnoNor.Model.Client;
using WGDevTools.model;

namespace TalnoNor.Client.Model
{
    public partial class ClientInfo : ViewModelNotify, ICloneable
    {
        /// <summary>
        /// Runs one full check and returns true whenever it returns, including after cancellation.
        /// Cancellation skips only the network test and report writing here; the earlier steps each
        /// receive the token and decide for themselves whether to stop.
        /// </summary>
        public bool NetworkDiag(CancellationToken cancelToken)
        {
            // The view is reset before any work so a previous run's progress, timer text and icon
            // do not linger; the bar stays indeterminate until the report is written.
            ViewClientCheckInfo.ProgressValue = 0;
            ViewClientCheckInfo.NetDiagTemer = string.Empty;
            ViewClientCheckInfo.ProgressIsIndeterminate = true;
            ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Progress;
            ClientCheckingState = CheckingState.InProgressNetworkCheck;
            // A new LogFile per run keeps text from an earlier check out of this report; every
            // later step appends to this instance.
            LogFile = new LogFile();
            LogFile.ClientIsChecked = false;
            Manager.Logging.LogAction(LogFile, string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Init_AppVersion"), Properties.Resources.Version));
            Manager.Logging.LogAction(LogFile, string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Client_Installed_via"), UpdaterType));
            // Refreshes UpdaterType, ClientDirectoryPath-based paths and version fields that the
            // branch and report path below rely on. The run goes on whatever this returns.
            LoadCurrentClientData(cancelToken);
            // EVRETIA-installed clients keep their logs in a different layout, so they get their
            // own collector; every other updater type goes through CreateOtherLogs.
            if (UpdaterType == Updater.EVRETIA)
            {
                CreateOtherLogsForEVRETIA(cancelToken);
            }
            else
            {
                CreateOtherLogs(cancelToken);
            }
            //Diagnostic part
            Diagnostics.SystemDiagnostic.CreateDxDiagReport(this, LogFile, cancelToken);
            // These system diagnostics all write into the same LogFile, so their output lands in
            // the report in this order.
            Diagnostics.SystemDiagnostic.GetRuningProcesses(this, LogFile, cancelToken);
            Diagnostics.SystemDiagnostic.GetInstalledPrograms(this, LogFile, cancelToken);
            // The System event log is read from seven days before now to five hours after now; a
            // run at 12:00 covers from 12:00 seven days earlier up to 17:00 today.
            Diagnostics.SystemDiagnostic.GetEventLog(this, LogFile, "System", DateTime.Now.AddDays(-7), DateTime.Now.AddHours(5), cancelToken);

            LantevioPlotter plotter = new LantevioPlotter();
            // If cancellation was requested, nothing is written and ClientCheckingState stays
            // InProgressNetworkCheck with the indeterminate bar still showing.
            if (!cancelToken.IsCancellationRequested)
            {
                Manager.Logging.LogAction(LogFile, string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Creating_Network_Diagnostics_For_Server"), SelectedServer.ServerIp), false, ViewClientCheckInfo);
                ViewClientCheckInfo.Message = "Message_CheckingState_InProgressNetworkCheck";
                // The test runs against the selected server's IP and receives this ClientInfo; the
                // other arguments are fixed values passed as they stand.
                plotter.RunNetDiagnostic(SelectedServer.ServerIp, 1800, cancelToken, null, this, 0, false);
                // MessageForLogs, HostNameOrAdress and the report string are read from plotter after
                // the test, so these lines must stay after RunNetDiagnostic.
                LogFile.TalnoNorLog += Localization.LocalizationManager.GetLocalizedString("Message_Creating_Extended_Network_Diagnostics") + Environment.NewLine;
                LogFile.TalnoNorLog += plotter.MessageForLogs;
                // Each network block starts with a header of the form -[host(dd.MM.yy)]- and ends
                // with a dashed separator, so several blocks in NetworkDiagLog stay apart.
                LogFile.NetworkDiagLog += string.Format("-[{0}({1})]-", plotter.HostNameOrAdress, DateTime.Now.ToString("dd.MM.yy")) + Environment.NewLine;
                LogFile.NetworkDiagLog += plotter.SaveReportToStringInLine() + Environment.NewLine;
                LogFile.NetworkDiagLog += "-----------" + Environment.NewLine;
                // The netreports folder is created under the client directory on first use.
                if (!Directory.Exists(Path.Combine(ClientDirectoryPath, "netreports")))
                {
                    Directory.CreateDirectory(Path.Combine(ClientDirectoryPath, "netreports"));
                }
                // The name is the server IP plus the day in dd.MM.yy form with a .evretia extension. A
                // second run against the same server on the same day writes to the same path and
                // replaces the earlier file.
                var netDiagReportName = SelectedServer.ServerIp + "(" + DateTime.Now.ToString("dd.MM.yy") + ").evretia";
                var netDiagFullName = Path.Combine(ClientDirectoryPath, "netreports", netDiagReportName);
                // LastCreatedReportPath is set before packing because that call writes to it;
                // SelectedReportPath then points the view at the new file.
                LastCreatedReportPath = netDiagFullName;
                FileManager.PackReportsToGzip(LogFile, LastCreatedReportPath);
                SelectedReportPath = LastCreatedReportPath;
                // Same-day reruns against one server produce the same path, so this check keeps
                // ReportsList free of duplicate entries.
                if (!ReportsList.Contains(LastCreatedReportPath))
                {
                    ReportsList.Add(LastCreatedReportPath);
                }
                // Only this path marks the check Completed and stops the indeterminate bar; the
                // final message names the report file and its folder.
                ClientCheckingState = CheckingState.Completed;
                ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                ViewClientCheckInfo.ProgressIsIndeterminate = false;
                ViewClientCheckInfo.AdditionalButton = InfoBlockAdditionalButton.Collapsed;
                ViewClientCheckInfo.Message = string.Format(Localization.LocalizationManager.GetLocalizedString("Message_File_Is_Saved_In_Folder"), netDiagReportName, Path.Combine(ClientDirectoryPath, "netreports"));
            }
            return true;
        }

        /// <summary>
        /// Отсылка 
        /// </summary>
        bool SendStats(LogFile log)
        {
            // The try covers only creating and starting the thread; the stats call itself runs on
            // the new thread, and this method returns true in every case.
            try
            {
                // A Thread created this way is a foreground thread by default, so the process can
                // stay alive until the send finishes.
                Thread t = new Thread(() =>
                {
                    Manager.Stats st = new Manager.Stats();
                    // The client is identified as name and region joined by an underscore; name
                    // "abc" and region "RU" give "abc_RU".
                    st.SendTalnonorStats(Properties.Resources.Version, log.ClientName + "_" + log.ClientRegion, log.ClientWasInstalled);
                });
                t.Start();
            }
            catch (Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Метод для удаления логов
        /// </summary>
        bool DeleteLogs(string logFilePath)
        {
            // Returns true when both deletions succeed or the files are absent; any exception is
            // logged with its message and returns false.
            try
            {
                // DXDiag.txt is resolved against the process's current working directory, not the
                // client directory.
                if (File.Exists("DXDiag.txt"))
                {
                    File.Delete("DXDiag.txt");
                }
                // If deleting DXDiag.txt throws, this second file is not touched.
                if (File.Exists(logFilePath))
                {
                    File.Delete(logFilePath);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Delete_Log_Crash") + ex.Message, true);
                return false;
            }
        }

        /// <summary>
        /// Определение запущен ли процесс.
        /// </summary>
        public bool IsProcessAllreadyStarted(string name)
        {
            // Matches by substring and case-sensitively: "note" matches a process named "notepad",
            // "Note" does not. An empty name matches any running process, and a null name throws.
            return Process.GetProcesses().Any(clsProcess => clsProcess.ProcessName.Contains(name));
        }

        /// <summary>
        /// Copies data read by ClientManager from ClientDirectoryPath into this object's properties
        /// and logs the versions found. Returns false on cancellation or any exception, true
        /// otherwise.
        /// </summary>
        private bool LoadCurrentClientData(CancellationToken cancelToken)
        {
            // Progress is advanced before the cancellation check, so a cancelled run still moves
            // the bar. A step with no entry in ProcessPercent counts as 1.
            ViewClientCheckInfo.ProgressValue += Logging.ProcessPercent.ContainsKey("LoadCurrentClientData") ? Logging.ProcessPercent["LoadCurrentClientData"] : 1;
            if (cancelToken.IsCancellationRequested)
            {
                return false;
            }
            // Logged with ViewClientCheckInfo passed along, unlike the version lines further down.
            Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Load_Local_Client_Info"), false, ViewClientCheckInfo);
            try
            {
                ClientManager clientMan = new ClientManager();
                // Any exception from reading the client directory ends in the catch below, which
                // interrupts the check and logs the message.
                var clientInfoLocal = clientMan.GetClientInfo(ClientDirectoryPath);

                ClientFilePath = clientInfoLocal.ClientFilePath;
                ClientVersionFromVerXml = clientInfoLocal.ClientVersionFromVerXml;
                AppType = clientInfoLocal.AppType;
                // An "unknown" AppType interrupts the check with a warning, but the copying
                // continues and the method still returns true. A null AppType throws here and goes
                // to the catch.
                if (AppType.Equals("unknown"))
                {
                    SetThreadInterrupted("Message_Wrong_Version_Client_File_Format", CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                    Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Wrong_Version_Client_File_Format"), true);
                }
                // The remaining fields are copied as they come, so an empty or null value from
                // ClientManager replaces whatever this object held before.
                UpdaterType = clientInfoLocal.UpdaterType;
                EvretiaGameInfoPath = clientInfoLocal.EvretiaGameInfoPath;
                EvretiaExePath = clientInfoLocal.EvretiaExePath;
                ClientRegion = clientInfoLocal.ClientName;
                ClientName = clientInfoLocal.ClientName;
                ClientType = clientInfoLocal.ClientType;
                LastCreatedReportPath = clientInfoLocal.LastCreatedReportPath;
                LauncherCfgPath = clientInfoLocal.LauncherCfgPath;
                LauncherExePath = clientInfoLocal.LauncherExePath;

                ClientVersion = clientInfoLocal.ClientVersion;
                ClientLocaleVersion = clientInfoLocal.ClientLocaleVersion;
                ClientLang = clientInfoLocal.ClientLang;
                SupportedLangs = clientInfoLocal.SupportedLangs;
                UpdateHost = clientInfoLocal.UpdateHost;
                SdContentVersion = clientInfoLocal.SdContentVersion;
                HdContentVersion = clientInfoLocal.HdContentVersion;
                UdSoundVersion = clientInfoLocal.UdSoundVersion;
                ClientRegion = clientInfoLocal.ClientRegion;
                GameId = clientInfoLocal.GameId;
                // Each version line is written only when its value is non-empty, so absent content
                // types leave no trace in the log.
                if (!string.IsNullOrEmpty(ClientVersion))
                {
                    Logging.LogAction(LogFile, string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Selected_Client_Version_Info"), ClientVersion));
                }
                if (!string.IsNullOrEmpty(AppType))
                {
                    Logging.LogAction(LogFile, string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Version_Local_Client_EVRETIA"), AppType));
                }
                if (!string.IsNullOrEmpty(SdContentVersion))
                {
                    Logging.LogAction(LogFile, string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Selected_Client_SDVersion_Info"), SdContentVersion));
                }
                if (!string.IsNullOrEmpty(HdContentVersion))
                {
                    Logging.LogAction(LogFile, string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Selected_Client_HDVersion_Info"), HdContentVersion));
                }
                if (!string.IsNullOrEmpty(UdSoundVersion))
                {
                    Logging.LogAction(LogFile, string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Selected_Client_UDVersion_Info"), UdSoundVersion));
                }

                return true;
            }
            catch (Exception ex)
            {
                // The localized text and the exception message are joined directly, and the same
                // text goes to the view and to the log.
                SetThreadInterrupted(Localization.LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadLocalInfoForClient") + ex.Message, CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadLocalInfoForClient") + ex.Message, true);
                return false;
            }
        }

        /// <summary>
        /// Queries the update host for reference versions matching ClientType and stores them in
        /// the etalon fields. Returns false on cancellation, on an exception, or when a version
        /// this branch requires comes back empty; a null response or a ClientType with no branch
        /// still returns true.
        /// </summary>
        private bool DownloadEtalonInfoForClientEVRETIA(CancellationToken cancelToken)
        {
            if (cancelToken.IsCancellationRequested)
            {
                return false;
            }
            // Unlike LoadCurrentClientData, progress is not advanced before this point, so a
            // cancelled or failed download adds nothing to the bar.
            Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Load_Etalon_Client_Info"), false, ViewClientCheckInfo);
            try
            {
                ClientManager cliMan = new ClientManager();
                // Each branch fixes its own query arguments and its own set of required fields. A
                // null clientLang throws at ToUpper and is handled by the catch.
                if (ClientType == ClientType.WorldOfTanks)
                {
                    // The "hd" content type and the fixed "0", null and version strings are passed
                    // as they stand; updateHost and clientLang are the backing fields.
                    _gameVers = cliMan.GetGameVersionFromEVRETIA(updateHost, "unknown", GameId, "hd", clientLang.ToUpper(), "0", "0", "0", "0", null, null, null, "5.14", "1.7", false);
                    if (_gameVers != null)
                    {
                        // An empty client version ends the method at once, before any locale or
                        // content version is looked at.
                        if (!string.IsNullOrEmpty(_gameVers.Client))
                        {
                            _etalonClientInfo = new WGUpdateServiceApi.model.PatchResponse();
                            _etalonClientInfo.VersionTo = _gameVers.Client;
                            ClientEtalonVersion = _gameVers.Client;
                            Logging.LogAction(LogFile, string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Etalon_Client_Version_Info"), _etalonClientInfo.VersionTo));
                        }
                        else
                        {
                            Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadEtalonInfoForClient") + "\n", true);
                            return false;
                        }
                        // When the host returns no locale, a client whose region is "ST" uses its
                        // own local locale version as the reference; any other region fails the
                        // download.
                        if (!string.IsNullOrEmpty(_gameVers.Locale))
                        {
                            _etalonLocalizationInfo = new WGUpdateServiceApi.model.PatchResponse();
                            _etalonLocalizationInfo.VersionTo = _gameVers.Locale;
                            ClientEtalonLocaleVersion = _gameVers.Locale;
                        }
                        else if (ClientRegion.Equals("ST"))
                        {
                            _etalonLocalizationInfo = new WGUpdateServiceApi.model.PatchResponse();
                            _etalonLocalizationInfo.VersionTo = clientLocaleVersion;
                            ClientEtalonLocaleVersion = clientLocaleVersion;
                        }
                        else
                        {
                            Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Content") + "\n", true);
                            return false;
                        }
                        // HD content is required for this branch; without it the method returns
                        // false after the client and locale versions have already been stored.
                        if (!string.IsNullOrEmpty(_gameVers.Hdcontent))
                        {
                            HdContentEtalonVersion = _gameVers.Hdcontent;
                            Logging.LogAction(LogFile, string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Etalon_Client_HDVersion_Info"), hdContentEtalonVersion));
                        }
                        else
                        {
                            Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_HDClient") + "\n", true);
                            return false;
                        }
                    }
                    else
                    {
                        // A null response interrupts the check and logs it, but does not return:
                        // control falls through to the progress step and the method returns true.
                        SetThreadInterrupted(Localization.LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Client"), CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                        Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Client"), true);
                    }
                }
                else if (ClientType == ClientType.WorldOfWarplanes)
                {
                    // This branch uses a separate query method whose argument order differs from
                    // GetGameVersionFromEVRETIA, with null in a different slot.
                    _gameVers = cliMan.GetGameVersionFromEVRETIAForWoWP(updateHost, "unknown", GameId, "hd", clientLang.ToUpper(), "0", "0", null, "0", "0", "0", "5.14", "1.7", false);
                    if (_gameVers != null)
                    {
                        if (!string.IsNullOrEmpty(_gameVers.Client))
                        {
                            _etalonClientInfo = new WGUpdateServiceApi.model.PatchResponse();
                            _etalonClientInfo.VersionTo = _gameVers.Client;
                            ClientEtalonVersion = _gameVers.Client;
                            Logging.LogAction(LogFile, string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Etalon_Client_Version_Info"), _etalonClientInfo.VersionTo));
                        }
                        else
                        {
                            Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadEtalonInfoForClient") + "\n", true);
                            return false;
                        }
                        if (!string.IsNullOrEmpty(_gameVers.Locale))
                        {
                            _etalonLocalizationInfo = new WGUpdateServiceApi.model.PatchResponse();
                            _etalonLocalizationInfo.VersionTo = _gameVers.Locale;
                            ClientEtalonLocaleVersion = _gameVers.Locale;
                        }
                        else
                        {
                            Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Content") + "\n", true);
                            return false;
                        }
                        if (!string.IsNullOrEmpty(_gameVers.Hdcontent))
                        {
                            HdContentEtalonVersion = _gameVers.Hdcontent;
                            Logging.LogAction(LogFile, string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Etalon_Client_HDVersion_Info"), hdContentEtalonVersion));
                        }
                        else
                        {
                            Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_HDClient") + "\n", true);
                            return false;
                        }
                        // Tm and Wwlocale are optional here: they are stored when present and
                        // their absence does not fail the download.
                        if (!string.IsNullOrEmpty(_gameVers.Tm))
                        {
                            TmEtalonVersion = _gameVers.Tm;
                        }
                        if (!string.IsNullOrEmpty(_gameVers.Wwlocale))
                        {
                            WwlocaleEtalonVersion = _gameVers.Wwlocale;
                        }
                    }
                    else
                    {
                        SetThreadInterrupted(Localization.LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Client"), CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                        Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Client"), true);
                    }
                }
                else if (ClientType == ClientType.WorldOfWarships)
                {
                    // The "ultra" content type is sent for this branch, and sound content is
                    // required in place of HD content.
                    _gameVers = cliMan.GetGameVersionFromEVRETIA(updateHost, "unknown", GameId, "ultra", clientLang.ToUpper(), "0", "0", "0", null, "0", null, null, "5.14", "1.7", false);
                    if (_gameVers != null)
                    {
                        if (!string.IsNullOrEmpty(_gameVers.Client))
                        {
                            _etalonClientInfo = new WGUpdateServiceApi.model.PatchResponse();
                            _etalonClientInfo.VersionTo = _gameVers.Client;
                            ClientEtalonVersion = _gameVers.Client;
                            Logging.LogAction(LogFile, string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Etalon_Client_Version_Info"), _etalonClientInfo.VersionTo));
                        }
                        else
                        {
                            Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadEtalonInfoForClient") + "\n", true);
                            return false;
                        }
                        // The sound check comes before the locale check, so a missing sound
                        // version returns false before any etalon locale is set.
                        if (!string.IsNullOrEmpty(_gameVers.UdSound))
                        {
                            UdSoundEtalonVersion = _gameVers.UdSound;
                            Logging.LogAction(LogFile, string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Etalon_Client_UDVersion_Info"), udSoundEtalonVersion));
                        }
                        else
                        {
                            Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_UDClient") + "\n", true);
                            return false;
                        }
                        if (!string.IsNullOrEmpty(_gameVers.Locale))
                        {
                            _etalonLocalizationInfo = new WGUpdateServiceApi.model.PatchResponse();
                            _etalonLocalizationInfo.VersionTo = _gameVers.Locale;
                            ClientEtalonLocaleVersion = _gameVers.Locale;
                        }
                        else
                        {
                            Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Content") + "\n", true);
                            return false;
                        }
                    }
                    else
                    {
                        SetThreadInterrupted(Localization.LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Client"), CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                        Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Client"), true);
                    }
                }
                else if (ClientType == ClientType.Arena)
                {
                    // Arena and Caliber need a trailing slash on the host; the field itself is
                    // changed, so "host/path" becomes "host/path/" and a later call leaves it as
                    // is.
                    if (!updateHost.EndsWith("/"))
                    {
                        updateHost += '/';
                    }
                    // Arena requires only the client and locale versions; no content version is
                    // read.
                    _gameVers = cliMan.GetGameVersionFromEVRETIA(updateHost, "unknown", GameId, "full", clientLang.ToUpper(), "0", "0", null, null, null, null, null, "5.14", "1.7", false);
                    if (_gameVers != null)
                    {
                        if (!string.IsNullOrEmpty(_gameVers.Client))
                        {
                            _etalonClientInfo = new WGUpdateServiceApi.model.PatchResponse();
                            _etalonClientInfo.VersionTo = _gameVers.Client;
                            ClientEtalonVersion = _gameVers.Client;
                            Logging.LogAction(LogFile, string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Etalon_Client_Version_Info"), _etalonClientInfo.VersionTo));
                        }
                        else
                        {
                            Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadEtalonInfoForClient") + "\n", true);
                            return false;
                        }
                        if (!string.IsNullOrEmpty(_gameVers.Locale))
                        {
                            _etalonLocalizationInfo = new WGUpdateServiceApi.model.PatchResponse();
                            _etalonLocalizationInfo.VersionTo = _gameVers.Locale;
                            ClientEtalonLocaleVersion = _gameVers.Locale;
                        }
                        else
                        {
                            Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Content") + "\n", true);
                            return false;
                        }
                    }
                    else
                    {
                        SetThreadInterrupted(Localization.LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Client"), CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                        Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Client"), true);
                    }
                }
                else if (ClientType == ClientType.Caliber)
                {
                    if (!updateHost.EndsWith("/"))
                    {
                        updateHost += '/';
                    }
                    // Caliber requires only the client version; the locale fields are left as they
                    // were.
                    _gameVers = cliMan.GetGameVersionFromEVRETIA(updateHost, "unknown", GameId, "full", clientLang.ToUpper(), "0", "0", null, null, null, null, null, "5.14", "1.7", false);
                    if (_gameVers != null)
                    {
                        if (!string.IsNullOrEmpty(_gameVers.Client))
                        {
                            _etalonClientInfo = new WGUpdateServiceApi.model.PatchResponse();
                            _etalonClientInfo.VersionTo = _gameVers.Client;
                            ClientEtalonVersion = _gameVers.Client;
                            Logging.LogAction(LogFile, string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Etalon_Client_Version_Info"), _etalonClientInfo.VersionTo));
                        }
                        else
                        {
                            Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadEtalonInfoForClient") + "\n", true);
                            return false;
                        }
                    }
                    else
                    {
                        SetThreadInterrupted(Localization.LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Client"), CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                        Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Client"), true);
                    }
                }

                // Reached after every branch that does not return early, including a null response
                // and an unmatched ClientType. The step is keyed as "DownloadEtalonInfoForClient",
                // without the EVRETIA suffix.
                viewClientCheckInfo.ProgressValue += Logging.ProcessPercent.ContainsKey("DownloadEtalonInfoForClient") ? Logging.ProcessPercent["DownloadEtalonInfoForClient"] : 1;
                return true;
            }
            catch (Exception ex)
            {
                // The exception message follows a colon and a newline; the check is interrupted
                // and the same text is logged.
                SetThreadInterrupted(Localization.LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadEtalonInfoForClient") + ": \n" + ex.Message, CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                Logging.LogAction(LogFile, Localization.LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadEtalonInfoForClient") + ": \n" + ex.Message, true);
                return false;
            }
        }
    }
}
