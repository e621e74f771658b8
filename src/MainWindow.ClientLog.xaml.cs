/*
 * Builds the client-check view for one client from its selected log file. It splits six
 * newline-separated file lists, dropping entries that contain "||R", and records an error key for
 * each list that still has entries or for each third-party or modification finding. It then sets
 * the status icon and the localized message on client.ViewClientCheckInfo, and shows or collapses
 * the tree nodes for each log section according to whether its text is present. Group nodes are
 * decided last from the visibility their children were just given, so child assignments must stay
 * before the group tests that read them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TalnoNor.Client.Model;
using TalnoNor.Localization;

namespace TalnoNor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Reads client.SelectedLogFile once and drives every result from it. With a null log file,
        /// every list stays empty, every optional node is collapsed, and the no-error branch runs
        /// with an unset ClientIsChecked, so the message is the success text followed by the report
        /// text. Each Visibility is assigned on every call, so a node shown for one client is
        /// hidden again when the next client lacks that section.
        /// </summary>
        private void CheckClientLog(ClientInfo client)
        {
            // Collects keys such as "FileModified", but only its Count is read below; the key
            // texts themselves are not shown anywhere in this method.
            List<String> listErrors = new List<String>();
            WGDevTools.model.LogFile logFile = client.SelectedLogFile;
            // The six lists start empty so that the Count tests at the visibility step work when a
            // field is null, empty or logFile itself is null.
            List<string> lstModified = new List<string>();
            List<string> lstDidntExist = new List<string>();
            List<string> lstLocaleModified = new List<string>();
            List<string> lstLocaleDidntFind = new List<string>();
            List<string> lstLauncherModified = new List<string>();
            List<string> lstLauncherDidntExist = new List<string>();
            if (logFile != null && !String.IsNullOrEmpty(logFile.FileModified))
            {
                // Splits on Environment.NewLine, removes empty entries and drops any line
                // containing "||R". For example, "a.pkg\r\nb.pkg||R\r\n" gives ["a.pkg"]. If every
                // line carries "||R", the list ends empty and no key is added even though the raw
                // field is non-empty.
                lstModified = logFile.FileModified.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(item => !item.Contains(@"||R")).ToList();
                // A key is recorded only when at least one entry survives the "||R" filter.
                if (lstModified.Count > 0)
                    listErrors.Add("FileModified");
            }
            if (logFile != null && !String.IsNullOrEmpty(logFile.FileDidntExists))
            {
                // Same split and filter as the modified list, applied to the missing-file text.
                lstDidntExist = logFile.FileDidntExists.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(item => !item.Contains(@"||R")).ToList();
                if (lstDidntExist.Count > 0)
                    listErrors.Add("FileDidntExists");
            }
            if (logFile != null && !String.IsNullOrEmpty(logFile.FileLocaleModified))
            {
                // Same split and filter, applied to the locale modified list.
                lstLocaleModified = logFile.FileLocaleModified.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(item => !item.Contains(@"||R")).ToList();
                if (lstLocaleModified.Count > 0)
                    listErrors.Add("FileLocaleModified");
            }
            if (logFile != null && !String.IsNullOrEmpty(logFile.FileLocaleDidntExists))
            {
                // Same split and filter, applied to the missing locale files.
                lstLocaleDidntFind = logFile.FileLocaleDidntExists.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(item => !item.Contains(@"||R")).ToList();
                if (lstLocaleDidntFind.Count > 0)
                    listErrors.Add("FileLocaleDidntExists");
            }
            if (logFile != null && !String.IsNullOrEmpty(logFile.FileLauncherModified))
            {
                // Same split and filter, applied to the launcher modified list.
                lstLauncherModified = logFile.FileLauncherModified.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(item => !item.Contains(@"||R")).ToList();
                if (lstLauncherModified.Count > 0)
                    listErrors.Add("FileLauncherModified");
            }
            if (logFile != null && !String.IsNullOrEmpty(logFile.FileLauncherDidntExists))
            {
                // Same split and filter, applied to the missing launcher files.
                lstLauncherDidntExist = logFile.FileLauncherDidntExists.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(item => !item.Contains(@"||R")).ToList();
                if (lstLauncherDidntExist.Count > 0)
                    listErrors.Add("FileLauncherDidntExists");
            }
            // Third-party findings are not split or filtered: any non-empty string counts as an
            // error and shows the extraneous-files node.
            if (logFile != null && !String.IsNullOrEmpty(logFile.FoundThirdPartyFile))
            {
                // This key keeps listErrors non-empty, so a third-party finding alone is enough to
                // take the error branch below.
                listErrors.Add("FoundThirdPartyFile");
                this.TreeViewItemExtraneousFiles.Visibility = Visibility.Visible;
            }
            else
                this.TreeViewItemExtraneousFiles.Visibility = Visibility.Collapsed;
            // Like the third-party check, any non-empty modification string both adds a key and
            // shows the mods node.
            if (logFile != null && !String.IsNullOrEmpty(logFile.FoundModificationFile))
            {
                listErrors.Add("FoundModificationFile");
                this.TreeViewItemModsFiles.Visibility = Visibility.Visible;
            }
            else
                this.TreeViewItemModsFiles.Visibility = Visibility.Collapsed;
            // The client damage node uses the filtered lists, so a field whose lines all contain
            // "||R" keeps it collapsed.
            if (lstModified.Count > 0 || lstDidntExist.Count > 0)
                this.TreeViewItemDamageClientFiles.Visibility = Visibility.Visible;
            else
                this.TreeViewItemDamageClientFiles.Visibility = Visibility.Collapsed;
            // Locale damage node follows the same rule over the two filtered locale lists.
            if (lstLocaleModified.Count > 0 || lstLocaleDidntFind.Count > 0)
                this.TreeViewItemDamageLocalFiles.Visibility = Visibility.Visible;
            else
                this.TreeViewItemDamageLocalFiles.Visibility = Visibility.Collapsed;
            // Launcher damage node follows the same rule over the two filtered launcher lists.
            if (lstLauncherModified.Count > 0 || lstLauncherDidntExist.Count > 0)
                this.TreeViewItemDamageLoncherFiles.Visibility = Visibility.Visible;
            else
                this.TreeViewItemDamageLoncherFiles.Visibility = Visibility.Collapsed;

            // No error keys: the client is reported as unchecked, recovered or clean, and every
            // message ends with the report text.
            if (listErrors.Count == 0)
            {
                // ClientIsChecked is compared with both null and false, so only an explicit false
                // means the check was not performed; a null value falls through to the success
                // texts.
                if (logFile?.ClientIsChecked != null && logFile.ClientIsChecked == false)
                {
                    client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                    client.ViewClientCheckInfo.Message = LocalizationManager.GetLocalizedString("Message_FormViewer_Client_Checking_Not_Performed") + " ";
                    client.ViewClientCheckInfo.Message += LocalizationManager.GetLocalizedString("Message_ReportView_ToReport");
                }
                else
                {
                    // A case-sensitive substring test: any ClientRecovery text containing
                    // "recovered" adds the recovery sentence before the clean-client sentence.
                    // Both outcomes use the Acept icon.
                    if (logFile != null && logFile.ClientRecovery != null && logFile.ClientRecovery.Contains("recovered"))
                    {
                        client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Acept;
                        client.ViewClientCheckInfo.Message = LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Files_recovered") + " ";
                        client.ViewClientCheckInfo.Message += LocalizationManager.GetLocalizedString("Message_FormViewer_ClienIsEtalon") + " ";
                        client.ViewClientCheckInfo.Message += LocalizationManager.GetLocalizedString("Message_ReportView_ToReport");
                    }
                    else
                    {
                        client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Acept;
                        client.ViewClientCheckInfo.Message = LocalizationManager.GetLocalizedString("Message_FormViewer_ClienIsEtalon") + " ";
                        client.ViewClientCheckInfo.Message += LocalizationManager.GetLocalizedString("Message_ReportView_ToReport");
                    }
                }
            }
            else
            {
                // The message is cleared here because the branches below build it by appending
                // with +=.
                client.ViewClientCheckInfo.Message = String.Empty;
                // An explicit false for ClientIsChecked wins over any findings: the icon is Info
                // and no file lists are mentioned, even though errors were found.
                if (logFile?.ClientIsChecked != null && logFile.ClientIsChecked == false)
                {
                    client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                    client.ViewClientCheckInfo.Message = LocalizationManager.GetLocalizedString("Message_FormViewer_Client_Checking_Not_Performed") + " ";
                    client.ViewClientCheckInfo.Message += LocalizationManager.GetLocalizedString("Message_ReportView_ToReport");
                }
                else
                {
                    // From here the message is assembled piece by piece, and InfoBlock ends as the
                    // value set by the last piece that ran. Every way into this branch sets it at
                    // least once, because a non-empty listErrors means either a non-empty finding
                    // string or a non-empty raw file list.
                    client.ViewClientCheckInfo.Message = String.Empty;
                    if (logFile != null && !String.IsNullOrEmpty(logFile.FoundThirdPartyFile))
                    {
                        client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.WarningOrange;
                        // The first piece uses = rather than +=, which is fine only because the
                        // message was just cleared.
                        client.ViewClientCheckInfo.Message = LocalizationManager.GetLocalizedString("Message_FormViewer_FoundThirdPartyFile_info") + " ";
                    }
                    // Appends to any third-party text. Both pieces set WarningOrange, so their
                    // order does not change the icon, only the order of the sentences.
                    if (logFile != null && !String.IsNullOrEmpty(logFile.FoundModificationFile))
                    {
                        client.ViewClientCheckInfo.Message += LocalizationManager.GetLocalizedString("Message_FormViewer_FoundModificationFile_info") + " ";
                        client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.WarningOrange;
                    }
                    // The trailing == false turns "all six raw fields empty" into "at least one is
                    // non-empty". The test uses the raw strings, not the filtered lists, so a
                    // field whose lines all contain "||R" still enters this block when another
                    // finding brought the code here.
                    if (logFile != null && (String.IsNullOrEmpty(logFile.FileModified) && String.IsNullOrEmpty(logFile.FileDidntExists) && String.IsNullOrEmpty(logFile.FileLocaleModified) && String.IsNullOrEmpty(logFile.FileLocaleDidntExists) && String.IsNullOrEmpty(logFile.FileLauncherModified) && String.IsNullOrEmpty(logFile.FileLauncherDidntExists)) == false)
                    {
                        // Checked in order "recovered", "cancel", "error", then the default; a
                        // value containing both "recovered" and "cancel" takes the first. The last
                        // three give the same sentence and the same icon.
                        if (logFile != null && logFile.ClientRecovery != null && logFile.ClientRecovery.Contains("recovered"))
                        {
                            // Recovery lowers the icon to Info, overriding an orange icon set
                            // above. For example, a third-party finding plus "recovered" yields
                            // the third-party sentence, then the recovery sentence, with the Info
                            // icon.
                            client.ViewClientCheckInfo.Message += LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Files_recovered") + " ";
                            client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                        }
                        else if (logFile?.ClientRecovery != null && logFile.ClientRecovery.Contains("cancel"))
                        {
                            // A cancelled recovery reports the modified-files sentence and sets
                            // WarningRed, replacing any orange icon set above.
                            client.ViewClientCheckInfo.Message += LocalizationManager.GetLocalizedString("Message_Finded_Modified_Files") + " ";
                            client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.WarningRed;
                        }
                        else if (logFile?.ClientRecovery != null && logFile.ClientRecovery.Contains("error"))
                        {
                            // An "error" recovery is treated the same as a cancelled one.
                            client.ViewClientCheckInfo.Message += LocalizationManager.GetLocalizedString("Message_Finded_Modified_Files") + " ";
                            client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.WarningRed;
                        }
                        else
                        {
                            // Any other ClientRecovery, including null, also reports the modified
                            // files with WarningRed.
                            client.ViewClientCheckInfo.Message += LocalizationManager.GetLocalizedString("Message_Finded_Modified_Files") + " ";
                            client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.WarningRed;
                        }
                    }
                    // The report sentence is appended on every path through the checked branch,
                    // after whatever findings were added.
                    client.ViewClientCheckInfo.Message += LocalizationManager.GetLocalizedString("Message_ReportView_ToReport");
                }
            }

            // Only selection is touched here; the visibility of this node is not changed in this
            // method.
            if (logFile != null && !String.IsNullOrEmpty(logFile.TalnoNorLog))
            {
                // Setting IsSelected to false first means the following true is a real change, so
                // WPF raises the Selected event again even when this item was already selected.
                // This happens only when TalnoNorLog has text.
                TreeViewItemTalnoNorLog.IsSelected = false;
                TreeViewItemTalnoNorLog.IsSelected = true;
            }


            // From here, each node is visible exactly when its matching log text is non-empty, and
            // collapsed otherwise, including when logFile is null.
            if (logFile != null && !String.IsNullOrEmpty(logFile.PythonLog))
                this.TreeViewItemPythonLog.Visibility = Visibility.Visible;
            else
                this.TreeViewItemPythonLog.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.TWALogs))
                this.TreeViewItemTWALogs.Visibility = Visibility.Visible;
            else
                this.TreeViewItemTWALogs.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.CaliberLogs))
                this.TreeViewItemCaliberLogs.Visibility = Visibility.Visible;
            else
                this.TreeViewItemCaliberLogs.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.VersionXml))
                this.TreeViewItemVersionXml.Visibility = Visibility.Visible;
            else
                this.TreeViewItemVersionXml.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.AppTypeXml))
                this.TreeViewItemApp_typeXml.Visibility = Visibility.Visible;
            else
                this.TreeViewItemApp_typeXml.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.ClientrunnerLog))
                this.TreeViewItemClientRunnerLog.Visibility = Visibility.Visible;
            else
                this.TreeViewItemClientRunnerLog.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.EngineConfigXml))
                this.TreeViewItemEngineConfigXml.Visibility = Visibility.Visible;
            else
                this.TreeViewItemEngineConfigXml.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.GuiUrlsXml))
                this.TreeViewItemGuiUrlsXml.Visibility = Visibility.Visible;
            else
                this.TreeViewItemGuiUrlsXml.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.LocaleConfigXml))
                this.TreeViewItemLocaleConfigXml.Visibility = Visibility.Visible;
            else
                this.TreeViewItemLocaleConfigXml.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.DebugLog))
                this.TreeViewItemNodeDebugLog.Visibility = Visibility.Visible;
            else
                this.TreeViewItemNodeDebugLog.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.CrashesWows))
                this.TreeViewItemCrashesWows.Visibility = Visibility.Visible;
            else
                this.TreeViewItemCrashesWows.Visibility = Visibility.Collapsed;


            // Dumps are held in a dictionary, so this node needs a non-null dictionary with at
            // least one entry rather than a non-empty string.
            if (logFile != null && logFile.DictDampsWows != null && logFile.DictDampsWows.Count > 0)
                this.TreeViewItemDumpsWows.Visibility = Visibility.Visible;
            else
                this.TreeViewItemDumpsWows.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.Preferences))
                this.TreeViewItemPreferencesXml.Visibility = Visibility.Visible;
            else
                this.TreeViewItemPreferencesXml.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.PreferencesBak))
                this.TreeViewItemPreferencesXmlBak.Visibility = Visibility.Visible;
            else
                this.TreeViewItemPreferencesXmlBak.Visibility = Visibility.Collapsed;

            // Order matters. A ClientWasInstalled value containing more than one of "EVRETIA",
            // "Launcher" and "Steam" takes the first match. The Contains calls are case-sensitive
            // substring tests.
            if (logFile != null && !String.IsNullOrEmpty(logFile.ClientWasInstalled) && logFile.ClientWasInstalled.Contains("EVRETIA"))
            {
                // Exactly one of the three report groups is made visible, or none of them; every
                // branch assigns all three so that no group from a previous client stays shown.
                this.TreeViewItemLauncherReports.Visibility = Visibility.Collapsed;
                this.TreeViewItemEVRETIAReports.Visibility = Visibility.Visible;
                this.TreeViewItemSteamReports.Visibility = Visibility.Collapsed;
            }
            else if (logFile != null && !String.IsNullOrEmpty(logFile.ClientWasInstalled) && logFile.ClientWasInstalled.Contains("Launcher"))
            {
                this.TreeViewItemLauncherReports.Visibility = Visibility.Visible;
                this.TreeViewItemEVRETIAReports.Visibility = Visibility.Collapsed;
                this.TreeViewItemSteamReports.Visibility = Visibility.Collapsed;
            }
            else if (logFile != null && !String.IsNullOrEmpty(logFile.ClientWasInstalled) && logFile.ClientWasInstalled.Contains("Steam"))
            {
                this.TreeViewItemLauncherReports.Visibility = Visibility.Collapsed;
                this.TreeViewItemEVRETIAReports.Visibility = Visibility.Collapsed;
                this.TreeViewItemSteamReports.Visibility = Visibility.Visible;
            }
            else
            {
                // When ClientWasInstalled gives no match, the group is inferred from which files
                // are present, in this priority: launcher config, then game info, then app
                // manifest. For example, with an empty ClientWasInstalled and both WOTLauncherCfg
                // and AppManifest present, the launcher group is shown.
                if (logFile != null && !String.IsNullOrEmpty(logFile.WOTLauncherCfg))
                {
                    this.TreeViewItemLauncherReports.Visibility = Visibility.Visible;
                    this.TreeViewItemEVRETIAReports.Visibility = Visibility.Collapsed;
                    this.TreeViewItemSteamReports.Visibility = Visibility.Collapsed;
                }
                else if (logFile != null && !String.IsNullOrEmpty(logFile.GameInfoXml))
                {
                    this.TreeViewItemLauncherReports.Visibility = Visibility.Collapsed;
                    this.TreeViewItemEVRETIAReports.Visibility = Visibility.Visible;
                    this.TreeViewItemSteamReports.Visibility = Visibility.Collapsed;
                }
                else if (logFile != null && !String.IsNullOrEmpty(logFile.AppManifest))
                {
                    this.TreeViewItemLauncherReports.Visibility = Visibility.Collapsed;
                    this.TreeViewItemEVRETIAReports.Visibility = Visibility.Collapsed;
                    this.TreeViewItemSteamReports.Visibility = Visibility.Visible;
                }
                else
                {
                    // Nothing identifies the install type, so all three report groups are hidden.
                    this.TreeViewItemLauncherReports.Visibility = Visibility.Collapsed;
                    this.TreeViewItemEVRETIAReports.Visibility = Visibility.Collapsed;
                    this.TreeViewItemSteamReports.Visibility = Visibility.Collapsed;
                }
            }

            // These node visibilities depend only on their own fields, not on which report group
            // was chosen above.
            if (logFile != null && !String.IsNullOrEmpty(logFile.WOTLauncherCfg))
                this.TreeViewItemLauncherCfg.Visibility = Visibility.Visible;
            else
                this.TreeViewItemLauncherCfg.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.WOTLauncherLog))
                this.TreeViewItemLauncherLog.Visibility = Visibility.Visible;
            else
                this.TreeViewItemLauncherLog.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.WOTLauncherLogBak))
                this.TreeViewItemLauncherLogBak.Visibility = Visibility.Visible;
            else
                this.TreeViewItemLauncherLogBak.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.MetadataXml))
                this.TreeViewItemMetadataXml.Visibility = Visibility.Visible;
            else
                this.TreeViewItemMetadataXml.Visibility = Visibility.Collapsed;

            // GameInfoXml is also used above to infer the install type; here it only controls its
            // own node.
            if (logFile != null && !String.IsNullOrEmpty(logFile.GameInfoXml))
                this.TreeViewItemGameInfoXml.Visibility = Visibility.Visible;
            else
                this.TreeViewItemGameInfoXml.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.GameInfoXmlBak))
                this.TreeViewItemGameInfoXmlBak.Visibility = Visibility.Visible;
            else
                this.TreeViewItemGameInfoXmlBak.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.EVRETIANotificationsXml))
                this.TreeViewItemEVRETIANotificationsXml.Visibility = Visibility.Visible;
            else
                this.TreeViewItemEVRETIANotificationsXml.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.EVRETIAPreferencesXml))
                this.TreeViewItemEVRETIAPreferencesXml.Visibility = Visibility.Visible;
            else
                this.TreeViewItemEVRETIAPreferencesXml.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.EVRETIAPreferencesXmlBak))
                this.TreeViewItemEVRETIAPreferencesXmlBak.Visibility = Visibility.Visible;
            else
                this.TreeViewItemEVRETIAPreferencesXmlBak.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.EVRETIAReportingCfg))
                this.TreeViewItemEVRETIAReportingCfg.Visibility = Visibility.Visible;
            else
                this.TreeViewItemEVRETIAReportingCfg.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.EVRETIAVersionXml))
                this.TreeViewItemEVRETIAVersionXml.Visibility = Visibility.Visible;
            else
                this.TreeViewItemEVRETIAVersionXml.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.EVRETIALog))
                this.TreeViewItemEVRETIALog.Visibility = Visibility.Visible;
            else
                this.TreeViewItemEVRETIALog.Visibility = Visibility.Collapsed;

            // AppManifest likewise serves both the group fallback above and this node.
            if (logFile != null && !String.IsNullOrEmpty(logFile.AppManifest))
                this.TreeViewItemAppmanifest.Visibility = Visibility.Visible;
            else
                this.TreeViewItemAppmanifest.Visibility = Visibility.Collapsed;

            // The four nodes from here to the windows event log feed the external-reports group
            // test that follows them.
            if (logFile != null && !String.IsNullOrEmpty(logFile.DXDiagLog))
                this.TreeViewItemDXDiagLog.Visibility = Visibility.Visible;
            else
                this.TreeViewItemDXDiagLog.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.RuningProcesses))
                this.TreeViewItemProcessLog.Visibility = Visibility.Visible;
            else
                this.TreeViewItemProcessLog.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.InstaledPrograms))
                this.TreeViewItemInstProgramsLog.Visibility = Visibility.Visible;
            else
                this.TreeViewItemInstProgramsLog.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.WindowsLogs))
                this.TreeViewItemWindowsEventLog.Visibility = Visibility.Visible;
            else
                this.TreeViewItemWindowsEventLog.Visibility = Visibility.Collapsed;

            // The group test reads the Visibility values just assigned, so it must stay after
            // those four assignments. The group is hidden only when all four children are
            // collapsed; one present log keeps it visible.
            if ((this.TreeViewItemDXDiagLog.Visibility == Visibility.Collapsed &&
                this.TreeViewItemProcessLog.Visibility == Visibility.Collapsed &&
                this.TreeViewItemInstProgramsLog.Visibility == Visibility.Collapsed &&
                this.TreeViewItemWindowsEventLog.Visibility == Visibility.Collapsed))
                this.TreeViewItemExternalReports.Visibility = Visibility.Collapsed;
            else
                this.TreeViewItemExternalReports.Visibility = Visibility.Visible;

            // The six nodes from here to the connections log feed the network group test. Note the
            // pairing as written: KirplotterLog drives TreeViewItemServersLog and PathPingLog
            // drives TreeViewItemTracertLog.
            if (logFile != null && !String.IsNullOrEmpty(logFile.NetworkDiagLog))
                this.TreeViewItemNetworkDiagLog.Visibility = Visibility.Visible;
            else
                this.TreeViewItemNetworkDiagLog.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.KirplotterLog))
                this.TreeViewItemServersLog.Visibility = Visibility.Visible;
            else
                this.TreeViewItemServersLog.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.PathPingLog))
                this.TreeViewItemTracertLog.Visibility = Visibility.Visible;
            else
                this.TreeViewItemTracertLog.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.IpconfigLog))
                this.TreeViewItemIPConfigLog.Visibility = Visibility.Visible;
            else
                this.TreeViewItemIPConfigLog.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.PingMTULog))
                this.TreeViewItemPingMTULog.Visibility = Visibility.Visible;
            else
                this.TreeViewItemPingMTULog.Visibility = Visibility.Collapsed;

            if (logFile != null && !String.IsNullOrEmpty(logFile.ConnectionsLog))
                this.TreeViewItemConnectionsLog.Visibility = Visibility.Visible;
            else
                this.TreeViewItemConnectionsLog.Visibility = Visibility.Collapsed;

            // Same rule as the external-reports group, over six children. It reads their
            // Visibility values, so it must follow all six assignments above, including the
            // connections log one.
            if (this.TreeViewItemPingMTULog.Visibility == Visibility.Collapsed &&
                this.TreeViewItemIPConfigLog.Visibility == Visibility.Collapsed &&
                this.TreeViewItemTracertLog.Visibility == Visibility.Collapsed &&
                this.TreeViewItemServersLog.Visibility == Visibility.Collapsed &&
                this.TreeViewItemNetworkDiagLog.Visibility == Visibility.Collapsed &&
                this.TreeViewItemConnectionsLog.Visibility == Visibility.Collapsed)
                this.TreeViewItemNetworkReports.Visibility = Visibility.Collapsed;
            else
                this.TreeViewItemNetworkReports.Visibility = Visibility.Visible;
        }
    }
}
