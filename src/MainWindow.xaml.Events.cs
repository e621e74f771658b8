/*
 * Shows one part of a client's collected diagnostic data when the user picks a node in the logs
 * tree. The handler takes the client selected in ListBoxClientInfo_REP and that client's
 * SelectedLogFile, hides every viewer, then walks an if/else chain that compares the picked node
 * by reference against named tree items. The first match shows only the viewer that suits its
 * content. Raw documents go into TextBoxReportLog, line lists into ListBoxReportLog through
 * ViewTextLogInListBoxReport or ViewCollectionInListBoxReport, and dump and server reports are
 * bound to combo boxes with their first entry selected. Slower loads run under a wait cursor, and
 * any exception is caught, the cursor cleared and a localized error dialog shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using TalnoNor.Client.Model;
using TalnoNor.Diagnostics;
using WGDevTools.model;

namespace TalnoNor
{
    public partial class MainWindow : Window
    {
        #region Events

        /// <summary>
        /// Runs on every change of the tree's selected item. Nothing changes unless three things
        /// hold: the new item is a TreeViewItem, a ClientInfo is selected in ListBoxClientInfo_REP,
        /// and that client has a SelectedLogFile. Otherwise the viewer that was visible keeps its
        /// old content. When all three hold but no branch matches, the pane ends up blank with
        /// every viewer collapsed. That happens, for example, when the node's backing field is null
        /// or empty.
        /// </summary>
        private void TreeViewLogs_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The whole body is guarded, so a failure while splitting, parsing or assigning text
            // reaches the dialog at the end instead of escaping the event handler.
            try
            {
                // The as cast yields null when the new value is not a TreeViewItem, including when
                // the selection is cleared and NewValue is null; the condition below then skips
                // all work.
                var selectedItem = e.NewValue as TreeViewItem;

                // The content belongs to the client chosen in the client list, not to the tree
                // node; the node only decides which field of that client's SelectedLogFile is
                // shown.
                var curretSelectedClient = ListBoxClientInfo_REP.SelectedItem as ClientInfo;

                // SelectedLogFile is tested here because every branch below dereferences it
                // without a further null check.
                if (selectedItem != null && curretSelectedClient != null &&curretSelectedClient.SelectedLogFile != null)
                {
                    // All six viewers are collapsed first, so each branch only has to turn on what
                    // it uses; without this, a viewer from the previous selection would stay
                    // visible next to the new one.
                    StackPanelServersList.Visibility = Visibility.Collapsed;
                    ListBoxReportLog.Visibility = Visibility.Collapsed;
                    listViewMtr_REP.Visibility = Visibility.Collapsed;
                    TextBoxReportLog.Visibility = Visibility.Collapsed;
                    ComboBoxServersList.Visibility = Visibility.Collapsed;
                    ComboBoxLogList.Visibility = Visibility.Collapsed;

                    // Every branch reads from this one object, and each branch condition also
                    // checks that its own field has content, so an empty field falls through the
                    // whole chain and leaves the pane blank.
                    LogFile selectLogFile = curretSelectedClient.SelectedLogFile;
                    //Диагностический отчет
                    if (selectedItem == TreeViewItemTalnoNorLog && !string.IsNullOrEmpty(selectLogFile.TalnoNorLog))
                    {
                        // Text-box branches share one pattern: show the box, set the wait cursor,
                        // wrap the writes in BeginChange/EndChange so the box treats them as one
                        // change block, move to the top, then clear the cursor.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                        
                        // OverrideCursor applies to the whole application until it is set back to
                        // null a few steps later.
                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        // Inserting a line break before every opening bracket puts each bracketed
                        // entry on its own line; for example "[a] x[b] y" becomes a break, "[a]
                        // x", a break, "[b] y", so the shown text also begins with an empty line.
                        TextBoxReportLog.Text = selectLogFile.TalnoNorLog.Replace("[", Environment.NewLine + "[");
                        // Moves the view to the start so the newly assigned document is read from
                        // its first line.
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //Поврежденные файлы относительно SigantureValidation
                    else if (selectedItem == TreeViewItemDamageClientFiles && (!string.IsNullOrEmpty(selectLogFile.FileModified) || !string.IsNullOrEmpty(selectLogFile.FileDidntExists)))
                    {

                        // Starts empty so that, when FileModified has no text, the missing-file
                        // lines can still be appended to it.
                        List<string> combinedDamageClientFilesList = new List<string>();
                        // Stays empty when FileDidntExists has no text, which makes the AddRange
                        // below add nothing.
                        List<string> fileDidntExistsList = new List<string>();


                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        if (!string.IsNullOrEmpty(selectLogFile.FileModified))
                        {
                            // Splits on Environment.NewLine, drops empty entries, then drops every
                            // line containing "||R"; for example "a\r\nb||R\r\n\r\nc" on Windows
                            // gives ["a", "c"]. Because the test is Contains, the marker anywhere
                            // in a line removes that line.
                            combinedDamageClientFilesList = selectLogFile.FileModified.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(item => !item.Contains("||R")).ToList();

                        }
                        if (!string.IsNullOrEmpty(selectLogFile.FileDidntExists))
                        {
                            // Same split and filter for files reported as missing; text that uses
                            // only "\n" breaks would not split and would arrive as a single entry.
                            fileDidntExistsList =selectLogFile.FileDidntExists.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(item => !item.Contains("||R")).ToList();

                        }
                        // The cursor is cleared before display, so ViewCollectionInListBoxReport
                        // runs under the normal cursor.
                        Mouse.OverrideCursor = null;
                        // Modified entries come first and missing ones follow; a path present in
                        // both texts appears twice.
                        combinedDamageClientFilesList.AddRange(fileDidntExistsList);

                        ListBoxReportLog.Visibility = Visibility.Visible;

                        // The merged list is shown with NoWrap, so each path stays on one row.
                        ViewCollectionInListBoxReport(combinedDamageClientFilesList, TextWrapping.NoWrap);
                    }
                    else if (selectedItem == TreeViewItemDamageLocalFiles && (!string.IsNullOrEmpty(selectLogFile.FileLocaleModified) || !string.IsNullOrEmpty(selectLogFile.FileLocaleDidntExists)))
                    {
                        // Same steps as the client-files branch, reading FileLocaleModified and
                        // FileLocaleDidntExists instead.
                        List<string> combinedDamageLocaleFilesList = new List<string>();
                        List<string> fileDidntExistsList = new List<string>();

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        if (!string.IsNullOrEmpty(selectLogFile.FileLocaleModified))
                        {
                            // Lines carrying "||R" are dropped here too, before the two lists are
                            // joined.
                            combinedDamageLocaleFilesList = selectLogFile.FileLocaleModified.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(item => !item.Contains("||R")).ToList();

                        }
                        if (!string.IsNullOrEmpty(selectLogFile.FileLocaleDidntExists))
                        {
                            fileDidntExistsList= selectLogFile.FileLocaleDidntExists.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(item => !item.Contains("||R")).ToList();

                        }
                        Mouse.OverrideCursor = null;
                        // The joined list again keeps modified entries ahead of missing ones.
                        combinedDamageLocaleFilesList.AddRange(fileDidntExistsList);

                        ListBoxReportLog.Visibility = Visibility.Visible;

                        // Shown with NoWrap like the other file lists.
                        ViewCollectionInListBoxReport(combinedDamageLocaleFilesList, TextWrapping.NoWrap);
                    }
                    else if (selectedItem == TreeViewItemDamageLoncherFiles && (!string.IsNullOrEmpty(selectLogFile.FileLauncherModified) || !string.IsNullOrEmpty(selectLogFile.FileLauncherDidntExists)))
                    {
                        // Third copy of the same merge, over FileLauncherModified and
                        // FileLauncherDidntExists; a change to the splitting or "||R" filtering
                        // has to be made in all three branches to keep them alike.
                        List<string> combinedDamageLoncherFilesList = new List<string>();
                        List<string> fileDidntExistsList = new List<string>();


                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        if (!string.IsNullOrEmpty(selectLogFile.FileLauncherModified))
                        {
                            // Same Environment.NewLine split and "||R" filter as the two branches
                            // above.
                            combinedDamageLoncherFilesList = selectLogFile.FileLauncherModified.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(item => !item.Contains("||R")).ToList();

                        }
                        if (!string.IsNullOrEmpty(selectLogFile.FileLauncherDidntExists))
                        {
                            fileDidntExistsList= selectLogFile.FileLauncherDidntExists.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(item => !item.Contains("||R")).ToList();

                        }
                        Mouse.OverrideCursor = null;
                        // Modified launcher entries first, missing ones after.
                        combinedDamageLoncherFilesList.AddRange(fileDidntExistsList);

                        ListBoxReportLog.Visibility = Visibility.Visible;

                        // Shown through the same collection path with NoWrap.
                        ViewCollectionInListBoxReport(combinedDamageLoncherFilesList, TextWrapping.NoWrap);
                    }
                    //Лишние файлы относительно SigantureValidation
                    else if (selectedItem == TreeViewItemExtraneousFiles && !string.IsNullOrEmpty(selectLogFile.FoundThirdPartyFile))
                    {
                        // Unlike the three file-list branches, this one passes the raw text to
                        // ViewTextLogInListBoxReport, and no "||R" filter is applied here.
                        ListBoxReportLog.Visibility = Visibility.Visible;

                        ViewTextLogInListBoxReport(selectLogFile.FoundThirdPartyFile, TextWrapping.NoWrap);
                    }
                    //Найденые моды
                    else if (selectedItem == TreeViewItemModsFiles && !string.IsNullOrEmpty(selectLogFile.FoundModificationFile))
                    {
                        // Handled like the extraneous-files branch: raw text, list box, NoWrap.
                        ListBoxReportLog.Visibility = Visibility.Visible;

                        ViewTextLogInListBoxReport(selectLogFile.FoundModificationFile, TextWrapping.NoWrap);
                    }
                    //Лог ошибок
                    else if (selectedItem == TreeViewItemPythonLog && !string.IsNullOrEmpty(selectLogFile.PythonLog))
                    {
                        // This text goes to the list box with Wrap, so long lines break onto
                        // several rows instead of scrolling sideways.
                        ListBoxReportLog.Visibility = Visibility.Visible;

                        ViewTextLogInListBoxReport(selectLogFile.PythonLog, TextWrapping.Wrap);
                    }
                    //История сражений
                    else if (selectedItem == TreeViewItemTWALogs && !string.IsNullOrEmpty(selectLogFile.TWALogs))
                    {
                        // Same list-box path with Wrap; among these list-box branches only the
                        // field and the wrap mode differ.
                        ListBoxReportLog.Visibility = Visibility.Visible;

                        ViewTextLogInListBoxReport(selectLogFile.TWALogs, TextWrapping.Wrap);
                    }
                    //Состояние системы и лог WoTCaliber
                    else if (selectedItem == TreeViewItemCaliberLogs && !string.IsNullOrEmpty(selectLogFile.CaliberLogs))
                    {
                        // Same list-box path with Wrap as the two branches above.
                        ListBoxReportLog.Visibility = Visibility.Visible;

                        ViewTextLogInListBoxReport(selectLogFile.CaliberLogs, TextWrapping.Wrap);
                    }
                    //version.xml
                    else if (selectedItem == TreeViewItemVersionXml && !string.IsNullOrEmpty(selectLogFile.VersionXml))
                    {
                        // The version.xml text is shown unchanged and wrapped in the text box.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                       

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.VersionXml;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //app_type.xml
                    else if (selectedItem == TreeViewItemApp_typeXml && !string.IsNullOrEmpty(selectLogFile.AppTypeXml))
                    {
                        // Same text-box pattern, showing AppTypeXml unchanged.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                       

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.AppTypeXml;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //lClientRunners.log
                    else if (selectedItem == TreeViewItemClientRunnerLog && !string.IsNullOrEmpty(selectLogFile.ClientrunnerLog))
                    {
                        // ClientrunnerLog is shown unchanged with Wrap.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                        

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.ClientrunnerLog;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //engine_config.xml
                    else if (selectedItem == TreeViewItemEngineConfigXml && !string.IsNullOrEmpty(selectLogFile.EngineConfigXml))
                    {
                        // EngineConfigXml is shown unchanged with Wrap.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                       

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.EngineConfigXml;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //gui_urls.xml
                    else if (selectedItem == TreeViewItemGuiUrlsXml && !string.IsNullOrEmpty(selectLogFile.GuiUrlsXml))
                    {
                        // GuiUrlsXml is shown unchanged with Wrap.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                        

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.GuiUrlsXml;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //locale_config.xml
                    else if (selectedItem == TreeViewItemLocaleConfigXml && !string.IsNullOrEmpty(selectLogFile.LocaleConfigXml))
                    {
                        // LocaleConfigXml is shown unchanged with Wrap.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                       

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.LocaleConfigXml;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //node-debug.log
                    else if (selectedItem == TreeViewItemNodeDebugLog && !string.IsNullOrEmpty(selectLogFile.DebugLog))
                    {
                        // DebugLog is shown unchanged with Wrap.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                        

                        // Cursors here is the same System.Windows.Input type that other branches
                        // name in full.
                        Mouse.OverrideCursor = Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.DebugLog;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //Crash
                    else if (selectedItem == TreeViewItemCrashesWows && !string.IsNullOrEmpty(selectLogFile.CrashesWows))
                    {
                        // The crash text goes to the list box with Wrap.
                        ListBoxReportLog.Visibility = Visibility.Visible;

                        ViewTextLogInListBoxReport(selectLogFile.CrashesWows, TextWrapping.Wrap);
                    }
                    else if (selectedItem == TreeViewItemDumpsWows && selectLogFile.DictDampsWows != null && selectLogFile.DictDampsWows.Count > 0)
                    {
                        // Dumps are the one list-box case fed by a collection rather than a
                        // string; the list box is made visible, but this branch does not fill it.
                        ListBoxReportLog.Visibility = Visibility.Visible;
                        // The servers panel is shown together with ComboBoxLogList, while
                        // ComboBoxServersList stays collapsed from the reset above.
                        StackPanelServersList.Visibility = Visibility.Visible;
                        ComboBoxLogList.Visibility = Visibility.Visible;

                        Mouse.OverrideCursor = Cursors.Wait;
                        // DictDampsWows becomes the combo's items; the branch condition already
                        // ensured it is not null and has at least one entry.
                        ComboBoxLogList.ItemsSource = selectLogFile.DictDampsWows;

                        // Guards the index write by checking the combo's own items, not the
                        // source.
                        if (ComboBoxLogList.Items.Count > 0)
                        {
                            // Going through -1 first forces a real change to index 0, so
                            // SelectionChanged is raised for the new source even when index 0 was
                            // already selected.
                            ComboBoxLogList.SelectedIndex = -1;
                            ComboBoxLogList.SelectedIndex = 0;
                        }
                        // The cursor is cleared only after the selection change, so any work it
                        // triggers runs under the wait cursor.
                        Mouse.OverrideCursor = null;
                    }
                    //preferences.xml
                    else if (selectedItem == TreeViewItemPreferencesXml && !string.IsNullOrEmpty(selectLogFile.Preferences))
                    {
                        // preferences.xml passes through Manager.FileManager.DeleteMailFromPref
                        // before display; this branch and the .bak branch are the only ones here
                        // that hand their content to a Manager method first.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                        
                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        // The viewer gets the returned text, not the stored Preferences value
                        // itself.
                        TextBoxReportLog.Text = Manager.FileManager.DeleteMailFromPref(selectLogFile.Preferences);
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //preferences.bak
                    else if (selectedItem == TreeViewItemPreferencesXmlBak && !string.IsNullOrEmpty(selectLogFile.PreferencesBak))
                    {
                        // Same handling for the backup copy, so both preference texts are shown
                        // after the same processing.
                        TextBoxReportLog.Visibility = Visibility.Visible;                     

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        // The same DeleteMailFromPref call is applied to PreferencesBak.
                        TextBoxReportLog.Text = Manager.FileManager.DeleteMailFromPref(selectLogFile.PreferencesBak);
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //launcher.cfg
                    else if (selectedItem == TreeViewItemLauncherCfg && !string.IsNullOrEmpty(selectLogFile.WOTLauncherCfg))
                    {
                        // WOTLauncherCfg is shown unchanged with Wrap.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                        

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.WOTLauncherCfg;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //launcher.log
                    else if (selectedItem == TreeViewItemLauncherLog && !string.IsNullOrEmpty(selectLogFile.WOTLauncherLog))
                    {
                        // WOTLauncherLog is shown unchanged with Wrap.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                        

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.WOTLauncherLog;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //launcher-0.log
                    else if (selectedItem == TreeViewItemLauncherLogBak && !string.IsNullOrEmpty(selectLogFile.WOTLauncherLogBak))
                    {
                        // WOTLauncherLogBak goes through the same text-box steps as the main
                        // launcher log.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                      
                        Mouse.OverrideCursor = Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.WOTLauncherLogBak;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //metadata.xml
                    else if (selectedItem == TreeViewItemMetadataXml && !string.IsNullOrEmpty(selectLogFile.MetadataXml))
                    {
                        // MetadataXml is shown unchanged with Wrap.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                       

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.MetadataXml;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //GameInfo.xml
                    else if (selectedItem == TreeViewItemGameInfoXml && !string.IsNullOrEmpty(selectLogFile.GameInfoXml))
                    {
                        // GameInfoXml is shown unchanged with Wrap.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                        

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.GameInfoXml;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //GameInfo.backup
                    else if (selectedItem == TreeViewItemGameInfoXmlBak && !string.IsNullOrEmpty(selectLogFile.GameInfoXmlBak))
                    {
                        // The backup copy of GameInfo goes through the same steps as the main
                        // file.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                        

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.GameInfoXmlBak;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //evretia_notifications.xml
                    else if (selectedItem == TreeViewItemEVRETIANotificationsXml && !string.IsNullOrEmpty(selectLogFile.EVRETIANotificationsXml))
                    {
                        // EVRETIANotificationsXml is shown unchanged with Wrap.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                        

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.EVRETIANotificationsXml;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //evretia_preferences.xml
                    else if (selectedItem == TreeViewItemEVRETIAPreferencesXml && !string.IsNullOrEmpty(selectLogFile.EVRETIAPreferencesXml))
                    {
                        // EVRETIAPreferencesXml is shown as stored; unlike preferences.xml above,
                        // it does not pass through DeleteMailFromPref.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                        

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.EVRETIAPreferencesXml;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //evretia_preferences.bak
                    else if (selectedItem == TreeViewItemEVRETIAPreferencesXmlBak && !string.IsNullOrEmpty(selectLogFile.EVRETIAPreferencesXmlBak))
                    {
                        // The backup copy is likewise shown as stored.
                        TextBoxReportLog.Visibility = Visibility.Visible;

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.EVRETIAPreferencesXmlBak;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //evretia_reporting.cfg
                    else if (selectedItem == TreeViewItemEVRETIAReportingCfg && !string.IsNullOrEmpty(selectLogFile.EVRETIAReportingCfg))
                    {
                        // EVRETIAReportingCfg is shown unchanged with Wrap.
                        TextBoxReportLog.Visibility = Visibility.Visible;

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.EVRETIAReportingCfg;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //evretia_version.xml
                    else if (selectedItem == TreeViewItemEVRETIAVersionXml && !string.IsNullOrEmpty(selectLogFile.EVRETIAVersionXml))
                    {
                        // EVRETIAVersionXml is shown unchanged with Wrap.
                        TextBoxReportLog.Visibility = Visibility.Visible;

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.EVRETIAVersionXml;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    //evretia.log
                    else if (selectedItem == TreeViewItemEVRETIALog && !string.IsNullOrEmpty(selectLogFile.EVRETIALog))
                    {
                        // This log goes to the list box, unlike the other EVRETIA files above,
                        // which use the text box.
                        ListBoxReportLog.Visibility = Visibility.Visible;
                        

                        // Wrap lets long log lines break onto several rows.
                        ViewTextLogInListBoxReport(selectLogFile.EVRETIALog, TextWrapping.Wrap);
                    }
                    //AppxManifest.xml
                    else if (selectedItem == TreeViewItemAppmanifest && !string.IsNullOrEmpty(selectLogFile.AppManifest))
                    {
                        // The manifest also goes to the list box with Wrap rather than to the text
                        // box.
                        ListBoxReportLog.Visibility = Visibility.Visible;
                        

                        ViewTextLogInListBoxReport(selectLogFile.AppManifest, TextWrapping.Wrap);
                    }
                    else if (selectedItem == TreeViewItemDXDiagLog && !string.IsNullOrEmpty(selectLogFile.DXDiagLog))
                    {
                        // This branch and the next two use the text box with NoWrap instead of
                        // Wrap.
                        TextBoxReportLog.Visibility = Visibility.Visible;
                       

                        Mouse.OverrideCursor = Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        // With NoWrap each source line stays on one row, and long lines scroll
                        // sideways.
                        TextBoxReportLog.TextWrapping = TextWrapping.NoWrap;
                        TextBoxReportLog.Text = selectLogFile.DXDiagLog;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    else if (selectedItem == TreeViewItemProcessLog && !string.IsNullOrEmpty(selectLogFile.RuningProcesses))
                    {
                        // The running-processes text follows the same NoWrap text-box pattern.
                        TextBoxReportLog.Visibility = Visibility.Visible;

                        Mouse.OverrideCursor = Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        // NoWrap keeps each process line on a single row.
                        TextBoxReportLog.TextWrapping = TextWrapping.NoWrap;
                        TextBoxReportLog.Text = selectLogFile.RuningProcesses;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    else if (selectedItem == TreeViewItemInstProgramsLog && !string.IsNullOrEmpty(selectLogFile.InstaledPrograms))
                    {
                        // The installed-programs text follows the same NoWrap text-box pattern.
                        TextBoxReportLog.Visibility = Visibility.Visible;

                        Mouse.OverrideCursor = Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        // NoWrap keeps each program line on a single row.
                        TextBoxReportLog.TextWrapping = TextWrapping.NoWrap;
                        TextBoxReportLog.Text = selectLogFile.InstaledPrograms;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    else if (selectedItem == TreeViewItemWindowsEventLog && !string.IsNullOrEmpty(selectLogFile.WindowsLogs))
                    {
                        // Windows event text goes to the list box with NoWrap.
                        ListBoxReportLog.Visibility = Visibility.Visible;

                        ViewTextLogInListBoxReport(selectLogFile.WindowsLogs, TextWrapping.NoWrap);
                    }
                    else if (selectedItem == TreeViewItemNetworkDiagLog && !string.IsNullOrEmpty(selectLogFile.NetworkDiagLog))
                    {
                        // These reports use the servers panel, listViewMtr_REP and
                        // ComboBoxServersList, while ListBoxReportLog and the text box stay
                        // collapsed.
                        StackPanelServersList.Visibility = Visibility.Visible;
                        listViewMtr_REP.Visibility = Visibility.Visible;
                        ComboBoxServersList.Visibility = Visibility.Visible;

                        Mouse.OverrideCursor = Cursors.Wait;
                        // A new LantevioPlotter is made for each selection, and
                        // GetKirplotterReport turns the raw text into the combo's items.
                        LantevioPlotter plotter = new LantevioPlotter();
                        ComboBoxServersList.ItemsSource = plotter.GetKirplotterReport(selectLogFile.NetworkDiagLog);

                        // Selects the first entry when the report yields any; with none, the combo
                        // stays empty with no selection. Unlike the dumps branch, there is no -1
                        // step here.
                        if (ComboBoxServersList.Items.Count > 0)
                        {
                            ComboBoxServersList.SelectedIndex = 0;
                        }
                        Mouse.OverrideCursor = null;
                    }
                    else if (selectedItem == TreeViewItemServersLog && !string.IsNullOrEmpty(selectLogFile.KirplotterLog))
                    {
                        // Same display as the network-diagnostics branch, but reading
                        // KirplotterLog.
                        StackPanelServersList.Visibility = Visibility.Visible;
                        listViewMtr_REP.Visibility = Visibility.Visible;
                        ComboBoxServersList.Visibility = Visibility.Visible;

                        Mouse.OverrideCursor = Cursors.Wait;
                        // Both this branch and the one above parse their text through the same
                        // GetKirplotterReport call.
                        LantevioPlotter plotter = new LantevioPlotter();
                        ComboBoxServersList.ItemsSource = plotter.GetKirplotterReport(selectLogFile.KirplotterLog);

                        if (ComboBoxServersList.Items.Count > 0)
                        {
                            // The first server entry is selected only when the parsed report has
                            // at least one item.
                            ComboBoxServersList.SelectedIndex = 0;
                        }
                        Mouse.OverrideCursor = null;
                    }
                    else if (selectedItem == TreeViewItemTracertLog && !string.IsNullOrEmpty(selectLogFile.PathPingLog))
                    {
                        // PathPingLog is shown unchanged with Wrap.
                        TextBoxReportLog.Visibility = Visibility.Visible;

                        Mouse.OverrideCursor = Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.PathPingLog;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    else if (selectedItem == TreeViewItemIPConfigLog && !string.IsNullOrEmpty(selectLogFile.IpconfigLog))
                    {
                        // IpconfigLog is shown unchanged with Wrap.
                        TextBoxReportLog.Visibility = Visibility.Visible;

                        Mouse.OverrideCursor = Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        TextBoxReportLog.Text = selectLogFile.IpconfigLog;
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        Mouse.OverrideCursor = null;
                    }
                    else if (selectedItem == TreeViewItemPingMTULog && !string.IsNullOrEmpty(selectLogFile.PingMTULog))
                    {
                        // The MTU ping output goes to the list box with NoWrap.
                        ListBoxReportLog.Visibility = Visibility.Visible;

                        ViewTextLogInListBoxReport(selectLogFile.PingMTULog, TextWrapping.NoWrap);
                    }
                    else if (selectedItem == TreeViewItemConnectionsLog && !string.IsNullOrEmpty(selectLogFile.ConnectionsLog))
                    {
                        // The connections log is the one text-box branch that rewrites its text
                        // before showing it.
                        TextBoxReportLog.Visibility = Visibility.Visible;

                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        TextBoxReportLog.BeginChange();
                        TextBoxReportLog.TextWrapping = TextWrapping.Wrap;
                        // The chained Replace calls are ordinal and case-sensitive. The first
                        // three swap whole known addresses for short labels, and each is matched
                        // in full, so one does not clip another. The last two delete two host-name
                        // suffixes, so those hosts show only their leading part. Text that differs
                        // in case or spelling is left as it is.
                        TextBoxReportLog.Text = selectLogFile.ConnectionsLog.Replace("http://public.gamehost.example/gameid_registry/twa-eu.json", "Game id registry")
                                                        .Replace("http://s3-eu-west-1.amazonaws.com/public.gamehost.example/gameid_registry/twa-eu.json", "HTTP Check")
                                                        .Replace("https://s3-eu-west-1.amazonaws.com/public.gamehost.example/gameid_registry/twa-eu.json", "HTTPS Check")
                                                        .Replace("https://live.gameservers.example/public/stack_config", "Stack config download")
                                                        .Replace("-xmpp.gameservers.example", string.Empty)
                                                        .Replace(".xmpp.publisher.example", string.Empty);
                        // Moves the view to the top after the substituted text is in place.
                        TextBoxReportLog.ScrollToHome();
                        TextBoxReportLog.EndChange();
                        // The cursor is cleared here only when every step succeeded; on a failure,
                        // the catch block clears it.
                        Mouse.OverrideCursor = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Resetting the cursor keeps the wait cursor from sticking when a branch fails
                // part way. Viewers collapsed before the failure stay collapsed, and the error is
                // shown.
                Mouse.OverrideCursor = null;
                // The localized "Message_Error" format string receives the exception message, and
                // the dialog shows a warning icon with only an OK button.
                Manager.Logging.ShowDialog(string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Error"), ex.Message), InfoBlockIcon.WarningOrange, Controls.ModalDialogButtons.OK);
            }
        }
        #endregion
    }
}
