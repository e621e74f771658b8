/*
 * Handlers in this part of the main window drive per-client-list UI behaviour: toggling crash-dump
 * support for the selected client, collapsing each list's details expander, handling mouse capture
 * on wheel events, and a set of test buttons that push fixed values into the shared system-info
 * model. ViewProgressBar switches one tab's check area from its info block to a progress display,
 * and marshals that update onto the UI thread through the window dispatcher so callers on worker
 * threads can use it. The dump toggle downloads an archive, unpacks it into the client folder and
 * then sets the checkbox from what is actually on disk, so the box reflects file state rather than
 * only the user's click.
 */
using TalnoNor.Client.Model;
using TalnoNor.Controls;

namespace TalnoNor
{
    public partial class MainWindow
    {
        /// <summary>
        /// Click handler for the dump checkbox of the client list. By the time it runs, the click
        /// has already flipped IsChecked, so the new value is read as the user's request. Checked
        /// means the dump tool files are fetched and unpacked into the selected client's folder.
        /// Unchecked means the monitor executable is deleted. Either way the checkbox is then set
        /// from whether both files exist.
        /// </summary>
        private void CheckBoxEnableDumps_WOT_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Network, zip and file-system failures all land in the catch below, which unchecks
            // the box and reports the message in a dialog instead of letting the exception escape
            // the event handler.
            try
            {
                // The cast result serves only as a guard. If the sender is not a CheckBox, nothing
                // runs and the wait cursor is never set.
                var checkBox = sender as System.Windows.Controls.CheckBox;
                if (checkBox != null)
                {
                    // The wait cursor covers the synchronous download and extraction, which block
                    // the UI thread. It is cleared after the try/catch on both paths.
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    // With no selected client, or a selected item of another type, the handler
                    // does nothing and the checkbox keeps the state the click gave it.
                    var clientInfo = this.ListBoxClientInfo_WOT.SelectedItem as ClientInfo;
                    if (clientInfo != null)
                    {
                        // Only these two updater types are handled. For any other updater the
                        // checkbox is not re-synced with the disk.
                        if (clientInfo.UpdaterType == Updater.EVRETIA || clientInfo.UpdaterType == Updater.Undefined)
                        {
                            // Both files must be present for dumps to count as enabled, see the
                            // final existence check. Disabling removes only the monitor
                            // executable, and that alone is enough to make the check report
                            // disabled.
                            const string errorMonitorFileName = "DravazaErrorMonitor.exe";
                            const string dbgHelpFileName = "dbghelp.dll";
                            // Both paths are built up front because the final state check below
                            // uses them on both the enable and the disable branch.
                            var errorMonitorPath = System.IO.Path.Combine(clientInfo.ClientDirectoryPath, errorMonitorFileName);
                            var dbgHelpPath = System.IO.Path.Combine(clientInfo.ClientDirectoryPath, dbgHelpFileName);
                            // A null IsChecked (indeterminate) is treated as unchecked, so it
                            // takes the delete branch.
                            if (this.CheckBoxEnableDumps_WOT.IsChecked ?? false)
                            {
                                // A missing client folder skips the download entirely. The final
                                // check then finds no files and unchecks the box without showing
                                // an error.
                                if (System.IO.Directory.Exists(clientInfo.ClientDirectoryPath))
                                {
                                    // WebClient is disposed at the end of this block. The whole
                                    // archive is held in memory before it is parsed.
                                    using (var webClient = new System.Net.WebClient())
                                    {
                                        // A null Proxy makes the request bypass any default system
                                        // proxy configuration and connect directly.
                                        webClient.Proxy = null;
                                        // DownloadData blocks until the full response arrives. An
                                        // HTTP or connection failure throws a WebException, which
                                        // is handled by the outer catch.
                                        var data = webClient.DownloadData(new System.Uri("https://dl-support.example/wot/ru/talnonor/WorldOfTanks/Service/ErrorMonitor.zip"));
                                        // ZipStorer needs a seekable stream to read the central
                                        // directory, and a MemoryStream over the downloaded bytes
                                        // gives it one.
                                        var stream = new System.IO.MemoryStream(data);
                                        // Read-only access is enough because the archive is only
                                        // read from. The storer is disposed when extraction
                                        // finishes.
                                        using (var zip = System.IO.Compression.ZipStorer.Open(stream, System.IO.FileAccess.Read))
                                        {
                                            // The central directory lists every entry with its
                                            // stored relative name, which is combined with the
                                            // client folder below.
                                            var entries = zip.ReadCentralDir();
                                            // The client folder is normalised to an absolute path
                                            // so it can be compared by prefix with each entry's
                                            // resolved target path.
                                            var baseDirectory = System.IO.Path.GetFullPath(clientInfo.ClientDirectoryPath);
                                            // The trailing separator makes the prefix check match
                                            // whole folder names. For example, with base
                                            // C:\Games\Client\, a target C:\Games\ClientOld\x.dll
                                            // no longer passes a StartsWith test that plain
                                            // C:\Games\Client would pass.
                                            if (!baseDirectory.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                                            {
                                                baseDirectory += System.IO.Path.DirectorySeparatorChar;
                                            }
                                            foreach (var entry in entries)
                                            {
                                                // GetFullPath collapses segments such as "..", so an
                                                // entry named ..\x.dll under C:\Games\Client
                                                // resolves to C:\Games\x.dll and fails the prefix
                                                // check below.
                                                var targetPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(clientInfo.ClientDirectoryPath, entry.FilenameInZip));
                                                // The comparison ignores case, matching the
                                                // case-insensitive paths of the Windows file system.
                                                // Entries that resolve outside the client folder are
                                                // skipped silently, not reported.
                                                if (!targetPath.StartsWith(baseDirectory, System.StringComparison.OrdinalIgnoreCase))
                                                {
                                                    continue;
                                                }
                                                // Files that already exist are never overwritten, so
                                                // re-enabling keeps whatever versions are on disk,
                                                // including a dbghelp.dll the client may already
                                                // ship.
                                                if (!System.IO.File.Exists(targetPath))
                                                {
                                                    // ExtractFile writes to the full target path. Its
                                                    // handling of missing subfolders for nested entries
                                                    // rests with ZipStorer.
                                                    zip.ExtractFile(entry, targetPath);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Only the monitor executable is removed. dbghelp.dll stays in the
                                // folder because the client may rely on its own copy.
                                if (System.IO.File.Exists(errorMonitorPath))
                                {
                                    System.IO.File.Delete(errorMonitorPath);
                                }
                            }
                            // The checkbox ends up reflecting real disk state. For example, if
                            // enabling fails to produce dbghelp.dll, the box unchecks. If
                            // disabling deletes the monitor, the box unchecks even though
                            // dbghelp.dll remains.
                            if (System.IO.File.Exists(errorMonitorPath) && System.IO.File.Exists(dbgHelpPath))
                            {
                                this.CheckBoxEnableDumps_WOT.IsChecked = true;
                            }
                            else
                            {
                                this.CheckBoxEnableDumps_WOT.IsChecked = false;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // On any failure the box is forced off, even if the files were partly extracted
                // before the exception.
                this.CheckBoxEnableDumps_WOT.IsChecked = false;
                // The localized template receives the exception message as its first format
                // argument.
                Manager.Logging.ShowDialog(
                    string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Error"), ex.Message),
                    InfoBlockIcon.WarningOrange, ModalDialogButtons.OK);
                // The cursor is also cleared after the catch, so this reset only makes the cursor
                // return before the code that follows the catch runs.
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            // Reached on the normal path, and also after the catch, because the exception is
            // swallowed there.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Pressing the left mouse button anywhere over this list, caught in the tunnelling preview
        /// phase before child items react, collapses its details expander.
        /// </summary>
        private void ListBoxClientInfo_WOWS_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.ExpanderClientInfo_WOWS.IsExpanded = false;
        }

        /// <summary>
        /// A change of selection collapses the list's expander, so details of the previous client
        /// are not left open. The paired preview handler below collapses it on a click as well,
        /// even when the selection does not change.
        /// </summary>
        private void ListBoxClientInfo_WOWP_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            this.ExpanderClientInfo_WOWP.IsExpanded = false;
        }

        /// <summary>
        /// Collapses the same expander on a left-button press. It runs in the preview phase, so it
        /// fires before the list item handles the click.
        /// </summary>
        private void ListBoxClientInfo_WOWP_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.ExpanderClientInfo_WOWP.IsExpanded = false;
        }

        /// <summary>
        /// Selection change in this list collapses its expander, following the same pattern as the
        /// other client lists.
        /// </summary>
        private void ListBoxClientInfo_TWA_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            this.ExpanderClientInfo_TWA.IsExpanded = false;
        }

        /// <summary>
        /// Left-button press over this list collapses its expander in the preview phase.
        /// </summary>
        private void ListBoxClientInfo_TWA_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.ExpanderClientInfo_TWA.IsExpanded = false;
        }

        /// <summary>
        /// Selection change in this list collapses its expander.
        /// </summary>
        private void ListBoxClientInfo_CLBR_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            this.ExpanderClientInfo_CLBR.IsExpanded = false;
        }

        /// <summary>
        /// Left-button press over this list collapses its expander before the item handles the
        /// click.
        /// </summary>
        private void ListBoxClientInfo_CLBR_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.ExpanderClientInfo_CLBR.IsExpanded = false;
        }

        /// <summary>
        /// Selection change in this list collapses its expander.
        /// </summary>
        private void ListBoxClientInfo_WOTBlitz_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            this.ExpanderClientInfo_WOTBlitz.IsExpanded = false;
        }

        /// <summary>
        /// Left-button press over this list collapses its expander in the preview phase.
        /// </summary>
        private void ListBoxClientInfo_WOTBlitz_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.ExpanderClientInfo_WOTBlitz.IsExpanded = false;
        }

        /// <summary>
        /// Selection change in this list collapses its expander.
        /// </summary>
        private void ListBoxClientInfo_NET_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            this.ExpanderClientInfo_NET.IsExpanded = false;
        }

        /// <summary>
        /// Left-button press over this list collapses its expander.
        /// </summary>
        private void ListBoxClientInfo_NET_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.ExpanderClientInfo_NET.IsExpanded = false;
        }

        /// <summary>
        /// Selection change in the reports list collapses its expander.
        /// </summary>
        private void ListBoxClientInfo_REP_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            this.ExpanderClientInfo_REP.IsExpanded = false;
        }

        /// <summary>
        /// Left-button press over the reports list collapses its expander in the preview phase.
        /// </summary>
        private void ListBoxClientInfo_REP_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.ExpanderClientInfo_REP.IsExpanded = false;
        }

        /// <summary>
        /// Paired with StackPanel_MouseWheel. The panel captures the mouse in the tunnelling phase
        /// of a wheel event and releases it in the bubbling phase of the same event.
        /// </summary>
        private void StackPanel_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            var stackPanel = sender as System.Windows.Controls.StackPanel;
            if (stackPanel != null)
            {
                // CaptureMouse sends later mouse input to this panel until capture is released. If
                // a descendant marks the wheel event handled, the bubbling handler below is not
                // invoked and the capture stays in place.
                stackPanel.CaptureMouse();
            }
        }

        /// <summary>
        /// Bubbling counterpart of the preview handler. It runs after children have seen the wheel
        /// event and ends the capture taken there.
        /// </summary>
        private void StackPanel_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            var stackPanel = sender as System.Windows.Controls.StackPanel;
            if (stackPanel != null)
            {
                // ReleaseMouseCapture has no effect if the panel does not hold capture, so this
                // handler does not depend on the preview handler having run.
                stackPanel.ReleaseMouseCapture();
            }
        }

        #region TestButtons
        /// <summary>
        /// The test handlers below write fixed values into the shared SystemInfoPC model so the
        /// bound UI states can be seen without running a real check.
        /// </summary>
        private void TestClearOsInfo_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Empty name and empty warning text put the OS row into its blank state. IsGoodVersion
            // is left as it was.
            SystemInfoPC.OsInfo.VersionFullName = "";
            SystemInfoPC.OsInfo.WrongText = string.Empty;
        }

        /// <summary>
        /// Sets a sample OS name with the bad-version flag and warning text, the combination the UI
        /// shows as a version that needs an update.
        /// </summary>
        private void TestSetOutdatedOs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SystemInfoPC.OsInfo.VersionFullName = "Windows 7 Корпоративная 64-bit (6.1, Build 7601)  Service Pack 1 (7601.win7sp1_gdr.160211-0600)";
            SystemInfoPC.OsInfo.IsGoodVersion = false;
            SystemInfoPC.OsInfo.WrongText = "требуется обновление";
        }


        /// <summary>
        /// Same sample OS name as above, with the flag set to good and the warning cleared.
        /// </summary>
        private void TestSetGoodOs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SystemInfoPC.OsInfo.VersionFullName = "Windows 7 Корпоративная 64-bit (6.1, Build 7601)  Service Pack 1 (7601.win7sp1_gdr.160211-0600)";
            SystemInfoPC.OsInfo.IsGoodVersion = true;
            SystemInfoPC.OsInfo.WrongText = string.Empty;
        }

        /// <summary>
        /// Every video-card test handler works on index 1, so the list needs at least two entries
        /// or it throws ArgumentOutOfRangeException.
        /// </summary>
        private void TestClearVideoCard_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Clearing the name, driver and warning leaves IsActualVersion untouched.
            SystemInfoPC.VideoCardInfoList[1].CardName = "";
            SystemInfoPC.VideoCardInfoList[1].DriverVersion = "";
            SystemInfoPC.VideoCardInfoList[1].WrongText = string.Empty;
        }

        /// <summary>
        /// Sample card and driver marked as not current, with a warning, to show the
        /// outdated-driver state.
        /// </summary>
        private void TestSetOutdatedVideoDriver_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SystemInfoPC.VideoCardInfoList[1].CardName = "Intel(R) HD Graphics 4600";
            SystemInfoPC.VideoCardInfoList[1].DriverVersion = "12.20.2222.01 (02.07.2013)";
            SystemInfoPC.VideoCardInfoList[1].IsActualVersion = false;
            SystemInfoPC.VideoCardInfoList[1].WrongText = "Рекомендуем обновить видеодрайвер";
        }


        /// <summary>
        /// Same sample card and driver, marked current with no warning.
        /// </summary>
        private void TestSetActualVideoDriver_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SystemInfoPC.VideoCardInfoList[1].CardName = "Intel(R) HD Graphics 4600";
            SystemInfoPC.VideoCardInfoList[1].DriverVersion = "12.20.2222.01 (02.07.2013)";
            SystemInfoPC.VideoCardInfoList[1].IsActualVersion = true;
            SystemInfoPC.VideoCardInfoList[1].WrongText = string.Empty;
        }

        /// <summary>
        /// Sets an invalid folder path on the selected client. With no selection the cast yields
        /// null and the property access throws NullReferenceException.
        /// </summary>
        private void TestSetWotClientPath_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ((ClientInfo)this.ListBoxClientInfo_WOT.SelectedItem).ClientDirectoryPath = "lfhshdfkj";
        }

        /// <summary>
        /// DirectX tests use entry 0, so the component list must not be empty. This one sets the
        /// non-reference flag and a missing-files warning.
        /// </summary>
        private void TestSetMissingDirectX_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SystemInfoPC.DirectXComponents[0].DirectXVersion = "DirectX 9";
            SystemInfoPC.DirectXComponents[0].IsEtalonVersion = false;
            SystemInfoPC.DirectXComponents[0].WrongText = "Отсутсвуют файлы: d3dx9_39.dll d3dx9_40.dll d3dx9_41.dll";
        }

        /// <summary>
        /// Same DirectX entry, marked as the reference version with the warning cleared.
        /// </summary>
        private void TestSetGoodDirectX_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SystemInfoPC.DirectXComponents[0].DirectXVersion = "DirectX 9";
            SystemInfoPC.DirectXComponents[0].IsEtalonVersion = true;
            SystemInfoPC.DirectXComponents[0].WrongText = string.Empty;
        }

        /// <summary>
        /// Opens the window's modal dialog with placeholder text, the accept icon and the
        /// continue/cancel button set.
        /// </summary>
        private void TestShowModalDialog_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.ModalDialog.ShowDialog("laskdflkj sldkf jdslkf jl;dskjf ;ldsk jf;ldskj f;ldskjf;lskjdf", InfoBlockIcon.Acept, ModalDialogButtons.ContinueCancle);
        }

        /// <summary>
        /// Empties the bound client collection so the list's empty state can be seen.
        /// </summary>
        private void TestClearWotClients_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.ClientInfoList_WOT.Clear();
        }

        /// <summary>
        /// Marks the first Visual C++ entry as the reference version with no warning. The
        /// collection must not be empty.
        /// </summary>
        private void TestSetGoodVisualC_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SystemInfoPC.VisualCComponents[0].VisualCVersion = "2008";
            SystemInfoPC.VisualCComponents[0].IsEtalonVersion = true;
            SystemInfoPC.VisualCComponents[0].WrongText = string.Empty;
        }

        /// <summary>
        /// Adds a sample client, then edits the same item through the collection to exercise
        /// property-change updates on an entry already in the list.
        /// </summary>
        private void TestAddWotClient_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.ClientInfoList_WOT.Add(new ClientInfo() { ClientDirectoryPath = @"D:\Clients\WOT\WOT_ASIA", ClientName = "WorldOfTanks", ClientRegion = "ASIA2", ClientVersion = "9.16.0.208", AppType = "HD1" });
            // Count - 1 is the item just added, since this runs on the UI thread with nothing else
            // adding in between.
            this.ClientInfoList_WOT[this.ClientInfoList_WOT.Count - 1].ClientVersion = "1212121";
            this.ClientInfoList_WOT[this.ClientInfoList_WOT.Count - 1].ClientDirectoryPath = "d://1212121";

        }
        #endregion

        /// <summary>
        /// Switches the tab control to the reports tab by selecting its item.
        /// </summary>
        private void ReportViewButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.TabItemVewReports.IsSelected = true;
        }
        #region Progress bar
        /// <summary>
        /// Shows check progress on the tab given by reference. Value is applied only when
        /// isIndeterminate is false, otherwise the bar keeps its previous value behind the
        /// animation. additionalButton controls the tab's stop or pause button. A tab that matches
        /// none of the branches causes no change.
        /// </summary>
        private void ViewProgressBar(double value,
                                    string message,
                                    System.Windows.Controls.TabItem tabItem,
                                    bool isIndeterminate,
                                    CheckProgressAdditionalButton additionalButton = CheckProgressAdditionalButton.StopCheck)
        {
            // Exceptions raised while dispatching or updating are caught here and not passed back
            // to the caller.
            try
            {
                // Invoke is synchronous: a worker thread blocks until the UI thread has applied
                // the update, so successive calls are applied in order.
                this.Dispatcher.Invoke(new System.Action(() =>
                {
                    // Tabs are matched by reference equality against the window's own TabItem
                    // fields. A different TabItem instance with the same content falls through
                    // every branch.
                    if (tabItem == this.TabItemComp)
                    {
                        this.TextBlockProgressInfo_PC.Text = message;
                        this.ProgressBarForCheck_PC.IsIndeterminate = isIndeterminate;
                        // Example: ViewProgressBar(40, msg, TabItemComp, false) sets the bar to
                        // 40, while the same call with true only starts the indeterminate
                        // animation and leaves the bar at its old value.
                        if (!isIndeterminate)
                        {
                            this.ProgressBarForCheck_PC.Value = value;
                        }
                        // The info block and the progress grid share the same area. Each
                        // visibility is written only when it differs, so repeated progress calls
                        // do not re-set visibility on every update.
                        if (this.GridInfoBlock_PC.Visibility == System.Windows.Visibility.Visible)
                        {
                            this.GridInfoBlock_PC.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        if (this.GridCheckProgress_PC.Visibility == System.Windows.Visibility.Collapsed)
                        {
                            this.GridCheckProgress_PC.Visibility = System.Windows.Visibility.Visible;
                        }
                        // The computer tab uses a stop button. Enum values other than the two
                        // handled leave its visibility as it was.
                        switch (additionalButton)
                        {
                            case CheckProgressAdditionalButton.StopCheck:
                                this.ButtonCheckStop_PC.Visibility = System.Windows.Visibility.Visible;
                                break;
                            case CheckProgressAdditionalButton.Collapsed:
                                this.ButtonCheckStop_PC.Visibility = System.Windows.Visibility.Collapsed;
                                break;
                        }
                    }
                    else if (tabItem == this.TabItemWot)
                    {
                        // The remaining tabs follow the same steps with their own controls:
                        // message, bar mode, value when determinate, hide the info block, show the
                        // progress grid.
                        this.TextBlockProgressInfo_WOT.Text = message;
                        this.ProgressBarForCheck_WOT.IsIndeterminate = isIndeterminate;
                        if (!isIndeterminate)
                        {
                            this.ProgressBarForCheck_WOT.Value = value;
                        }
                        if (this.GridInfoBlock_WOT.Visibility == System.Windows.Visibility.Visible)
                        {
                            this.GridInfoBlock_WOT.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        if (this.GridCheckProgress_WOT.Visibility == System.Windows.Visibility.Collapsed)
                        {
                            this.GridCheckProgress_WOT.Visibility = System.Windows.Visibility.Visible;
                        }
                        // On this tab and the later ones the StopCheck option shows a pause
                        // button, not a stop button.
                        switch (additionalButton)
                        {
                            case CheckProgressAdditionalButton.StopCheck:
                                this.ButtonPause_WOT.Visibility = System.Windows.Visibility.Visible;
                                break;
                            case CheckProgressAdditionalButton.Collapsed:
                                this.ButtonPause_WOT.Visibility = System.Windows.Visibility.Collapsed;
                                break;
                        }
                    }
                    else if (tabItem == this.TabItemWoWs)
                    {
                        // Same update sequence, with this tab's pause button as the extra control.
                        this.TextBlockProgressInfo_WOWS.Text = message;
                        this.ProgressBarForCheck_WOWS.IsIndeterminate = isIndeterminate;
                        if (!isIndeterminate)
                        {
                            this.ProgressBarForCheck_WOWS.Value = value;
                        }
                        if (this.GridInfoBlock_WOWS.Visibility == System.Windows.Visibility.Visible)
                        {
                            this.GridInfoBlock_WOWS.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        if (this.GridCheckProgress_WOWS.Visibility == System.Windows.Visibility.Collapsed)
                        {
                            this.GridCheckProgress_WOWS.Visibility = System.Windows.Visibility.Visible;
                        }
                        switch (additionalButton)
                        {
                            case CheckProgressAdditionalButton.StopCheck:
                                this.ButtonPause_WOWS.Visibility = System.Windows.Visibility.Visible;
                                break;
                            case CheckProgressAdditionalButton.Collapsed:
                                this.ButtonPause_WOWS.Visibility = System.Windows.Visibility.Collapsed;
                                break;
                        }
                    }
                    else if (tabItem == this.TabItemWoWp)
                    {
                        // Same update sequence for this tab's controls.
                        this.TextBlockProgressInfo_WOWP.Text = message;
                        this.ProgressBarForCheck_WOWP.IsIndeterminate = isIndeterminate;
                        if (!isIndeterminate)
                        {
                            this.ProgressBarForCheck_WOWP.Value = value;
                        }
                        if (this.GridInfoBlock_WOWP.Visibility == System.Windows.Visibility.Visible)
                        {
                            this.GridInfoBlock_WOWP.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        if (this.GridCheckProgress_WOWP.Visibility == System.Windows.Visibility.Collapsed)
                        {
                            this.GridCheckProgress_WOWP.Visibility = System.Windows.Visibility.Visible;
                        }
                        switch (additionalButton)
                        {
                            case CheckProgressAdditionalButton.StopCheck:
                                this.ButtonPause_WOWP.Visibility = System.Windows.Visibility.Visible;
                                break;
                            case CheckProgressAdditionalButton.Collapsed:
                                this.ButtonPause_WOWP.Visibility = System.Windows.Visibility.Collapsed;
                                break;
                        }
                    }
                    else if (tabItem == this.TabItemTWA)
                    {
                        // Same update sequence for this tab's controls.
                        this.TextBlockProgressInfo_TWA.Text = message;
                        this.ProgressBarForCheck_TWA.IsIndeterminate = isIndeterminate;
                        if (!isIndeterminate)
                        {
                            this.ProgressBarForCheck_TWA.Value = value;
                        }
                        if (this.GridInfoBlock_TWA.Visibility == System.Windows.Visibility.Visible)
                        {
                            this.GridInfoBlock_TWA.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        if (this.GridCheckProgress_TWA.Visibility == System.Windows.Visibility.Collapsed)
                        {
                            this.GridCheckProgress_TWA.Visibility = System.Windows.Visibility.Visible;
                        }
                        switch (additionalButton)
                        {
                            case CheckProgressAdditionalButton.StopCheck:
                                this.ButtonPause_TWA.Visibility = System.Windows.Visibility.Visible;
                                break;
                            case CheckProgressAdditionalButton.Collapsed:
                                this.ButtonPause_TWA.Visibility = System.Windows.Visibility.Collapsed;
                                break;
                        }
                    }
                    else if (tabItem == this.TabItemCLBR)
                    {
                        // Same update sequence for this tab's controls.
                        this.TextBlockProgressInfo_CLBR.Text = message;
                        this.ProgressBarForCheck_CLBR.IsIndeterminate = isIndeterminate;
                        if (!isIndeterminate)
                        {
                            this.ProgressBarForCheck_CLBR.Value = value;
                        }
                        if (this.GridInfoBlock_CLBR.Visibility == System.Windows.Visibility.Visible)
                        {
                            this.GridInfoBlock_CLBR.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        if (this.GridCheckProgress_CLBR.Visibility == System.Windows.Visibility.Collapsed)
                        {
                            this.GridCheckProgress_CLBR.Visibility = System.Windows.Visibility.Visible;
                        }
                        switch (additionalButton)
                        {
                            case CheckProgressAdditionalButton.StopCheck:
                                this.ButtonPause_CLBR.Visibility = System.Windows.Visibility.Visible;
                                break;
                            case CheckProgressAdditionalButton.Collapsed:
                                this.ButtonPause_CLBR.Visibility = System.Windows.Visibility.Collapsed;
                                break;
                        }
                    }
                    else if (tabItem == this.TabItemWOTBlitz)
                    {
                        // Same update sequence for this tab's controls.
                        this.TextBlockProgressInfo_WOTBlitz.Text = message;
                        this.ProgressBarForCheck_WOTBlitz.IsIndeterminate = isIndeterminate;
                        if (!isIndeterminate)
                        {
                            this.ProgressBarForCheck_WOTBlitz.Value = value;
                        }
                        if (this.GridInfoBlock_WOTBlitz.Visibility == System.Windows.Visibility.Visible)
                        {
                            this.GridInfoBlock_WOTBlitz.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        if (this.GridCheckProgress_WOTBlitz.Visibility == System.Windows.Visibility.Collapsed)
                        {
                            this.GridCheckProgress_WOTBlitz.Visibility = System.Windows.Visibility.Visible;
                        }
                        switch (additionalButton)
                        {
                            case CheckProgressAdditionalButton.StopCheck:
                                this.ButtonPause_WOTBlitz.Visibility = System.Windows.Visibility.Visible;
                                break;
                            case CheckProgressAdditionalButton.Collapsed:
                                this.ButtonPause_WOTBlitz.Visibility = System.Windows.Visibility.Collapsed;
                                break;
                        }
                    }
                    else if (tabItem == this.TabItemNetwork)
                    {
                        // Same update sequence for the network tab's controls.
                        this.TextBlockProgressInfo_NET.Text = message;
                        this.ProgressBarForCheck_NET.IsIndeterminate = isIndeterminate;
                        if (!isIndeterminate)
                        {
                            this.ProgressBarForCheck_NET.Value = value;
                        }
                        if (this.GridInfoBlock_NET.Visibility == System.Windows.Visibility.Visible)
                        {
                            this.GridInfoBlock_NET.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        if (this.GridCheckProgress_NET.Visibility == System.Windows.Visibility.Collapsed)
                        {
                            this.GridCheckProgress_NET.Visibility = System.Windows.Visibility.Visible;
                        }
                        switch (additionalButton)
                        {
                            case CheckProgressAdditionalButton.StopCheck:
                                this.ButtonPause_NET.Visibility = System.Windows.Visibility.Visible;
                                break;
                            case CheckProgressAdditionalButton.Collapsed:
                                this.ButtonPause_NET.Visibility = System.Windows.Visibility.Collapsed;
                                break;
                        }
                    }
                    else if (tabItem == this.TabItemVewReports)
                    {
                        // The reports tab gets the same message, bar and visibility updates, but
                        // has no extra button to toggle.
                        this.TextBlockProgressInfo_REP.Text = message;
                        this.ProgressBarForCheck_REP.IsIndeterminate = isIndeterminate;
                        if (!isIndeterminate)
                        {
                            this.ProgressBarForCheck_REP.Value = value;
                        }
                        if (this.GridInfoBlock_REP.Visibility == System.Windows.Visibility.Visible)
                        {
                            this.GridInfoBlock_REP.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        if (this.GridCheckProgress_REP.Visibility == System.Windows.Visibility.Collapsed)
                        {
                            this.GridCheckProgress_REP.Visibility = System.Windows.Visibility.Visible;
                        }
                        // Both cases are empty, so additionalButton has no effect on the reports
                        // tab.
                        switch (additionalButton)
                        {
                            case CheckProgressAdditionalButton.StopCheck:
                                break;
                            case CheckProgressAdditionalButton.Collapsed:
                                break;
                        }
                    }
                }));
            }
            catch (System.Exception)
            {
            }
        }
        #endregion
    }
}
