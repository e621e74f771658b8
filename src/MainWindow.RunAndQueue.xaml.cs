/*
 * Routes clicks and selections in the main window's game tabs, network tab, queue list and reports
 * view to the matching ClientInfo. The per-tab handlers match the control that raised the event to
 * that tab's list selection. The queue-list buttons read the client from their DataContext. Both
 * paths meet in ForcedRunProcess, which reads ClientCheckingState and then queues the client,
 * starts an updater through RunClientUpdate and RunEVRETIA, or shows a finished report. Opened
 * report files are merged into ClientInfoList_REP, grouped by client name, region and folder. A
 * language change is written to TalnoNorConfig.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using System.Windows.Threading;

using System.Xml.Serialization;

using TalnoNor.Client.Model;
using TalnoNor.Controls;
using TalnoNor.Helpers;
using TalnoNor.Localization;
using TalnoNor.Manager;
using TalnoNor.Model;
using TalnoNor.Model.AppConfig;
using TalnoNor.Model.Client;

using Microsoft.Win32;

using WGDevTools.model;

using Application = System.Windows.Application;
using Button = System.Windows.Controls.Button;
using MessageBox = System.Windows.MessageBox;
using TextBox = System.Windows.Controls.TextBox;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;


namespace TalnoNor
{
    public partial class MainWindow : Window
    {
    #region View Controls Handlers

    // Add Report to ViewReport
        private void AddReportToViewReport_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
            }
        }

        // Process Item changed
        private void ListBoxQoueue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any error while swapping the selector is swallowed, so a selection change never
            // surfaces an exception from this handler.
            try
            {
                // Setting a dependency property to the value it already holds raises no change, so
                // the selector is cleared and then restored. The reassignment makes WPF choose
                // item container styles again, so styles that depend on the selection are updated.
                var styleSelector = ListBoxQoueue.ItemContainerStyleSelector;
                ListBoxQoueue.ItemContainerStyleSelector = null;
                ListBoxQoueue.ItemContainerStyleSelector = styleSelector;
            }

            catch (Exception)
            {
            }
        }

        // Open Clic in QueuClient
        private void ListBoxQoueue_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // OriginalSource may not be a FrameworkElement, which leaves sourceElement null;
                // any failure in the lookups that follow ends in the empty catch below.
                var sourceElement = e.OriginalSource as FrameworkElement;
                var button = sourceElement.FindParentInListBox<Button>(ListBoxQoueue);

                // A press inside a Button of the queue item belongs to that button's own Click
                // handler, so navigation happens only when no Button ancestor is found.
                if (button == null) // Do not handle hyperlink (report generating) block
                {
                    // ContainerFromElement walks up from the pressed element to the ListBoxItem
                    // that holds it; that item's Content is expected to be the queued ClientInfo.
                    var item = ItemsControl.ContainerFromElement(sender as ListBox, e.OriginalSource as DependencyObject) as ListBoxItem;
                    if (item != null)
                    {
                        var client = item.Content as ClientInfo;
                        if (client != null)
                        {
                            // The tab lists are searched in a fixed order and the first one that
                            // contains the client wins: that client is selected, its tab is shown
                            // and the left menu is closed. A client found in none of the lists
                            // leaves the view as it was.
                            if (ListBoxClientInfo_WOT.Items.Contains(client))
                            {
                                ListBoxClientInfo_WOT.SelectedItem = client;
                                TabItemWot.IsSelected = true;
                                CloseLeftMenue();
                            }
                            else if (ListBoxClientInfo_WOWP.Items.Contains(client))
                            {
                                ListBoxClientInfo_WOWP.SelectedItem = client;
                                TabItemWoWp.IsSelected = true;
                                CloseLeftMenue();
                            }
                            else if (ListBoxClientInfo_WOWS.Items.Contains(client))
                            {
                                ListBoxClientInfo_WOWS.SelectedItem = client;
                                TabItemWoWs.IsSelected = true;
                                CloseLeftMenue();
                            }
                            else if (ListBoxClientInfo_TWA.Items.Contains(client))
                            {
                                ListBoxClientInfo_TWA.SelectedItem = client;
                                TabItemTWA.IsSelected = true;
                                CloseLeftMenue();
                            }
                            else if (ListBoxClientInfo_CLBR.Items.Contains(client))
                            {
                                ListBoxClientInfo_CLBR.SelectedItem = client;
                                TabItemCLBR.IsSelected = true;
                                CloseLeftMenue();
                            }
                            else if (ListBoxClientInfo_WOTBlitz.Items.Contains(client))
                            {
                                ListBoxClientInfo_WOTBlitz.SelectedItem = client;
                                TabItemWOTBlitz.IsSelected = true;
                                CloseLeftMenue();
                            }
                            else if (ListBoxClientInfo_NET.Items.Contains(client))
                            {
                                TabItemNetwork.IsSelected = true;
                                ListBoxClientInfo_NET.SelectedItem = client;
                                CloseLeftMenue();
                            }
                        }

                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        // Check Start Click
        private void ButtonCheckStart_Click(object sender, RoutedEventArgs e)
        {
            // The button is matched by reference to choose which tab's selection to read. An
            // unmatched button or an empty selection leaves client null, and ForcedRunProcess then
            // does nothing.
            var button = sender as Button;
            if (button != null)
            {
                ClientInfo client = null;

                if (button == ButonCheckStart_WOT)
                {
                    client = ListBoxClientInfo_WOT.SelectedItem as ClientInfo;
                }
                else if (button == ButonCheckStart_WOWS)
                {
                    client = ListBoxClientInfo_WOWS.SelectedItem as ClientInfo;
                }
                else if (button == ButonCheckStart_WOWP)
                {
                    client = ListBoxClientInfo_WOWP.SelectedItem as ClientInfo;
                }
                else if (button == ButonCheckStart_TWA)
                {
                    client = ListBoxClientInfo_TWA.SelectedItem as ClientInfo;
                }
                else if (button == ButonCheckStart_CLBR)
                {
                    client = ListBoxClientInfo_CLBR.SelectedItem as ClientInfo;
                }
                else if (button == ButonCheckStart_WOTBlitz)
                {
                    client = ListBoxClientInfo_WOTBlitz.SelectedItem as ClientInfo;
                }
                else if (button == ButonCheckStart_NET)
                {
                    client = ListBoxClientInfo_NET.SelectedItem as ClientInfo;
                }

                // Passed as not forced, so a client that can be checked or repaired is handed over
                // with its InQueue state rather than its InProgress state. Version mismatches,
                // server-less network clients and completed clients are handled the same as for a
                // forced start.
                ForcedRunProcess(client, false);

            }
        }

        // Should be client checking
        private void TextBoxCheckRestart_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking a restart text box queues a fresh check of that tab's selected client
            // whatever its current state. ForcedRunProcess, by contrast, chooses the action from
            // the state.
            var textbox = sender as TextBox;
            if (textbox != null)
            {
                ClientInfo client = null;
                if (textbox == TextBoxCheckRestart_WOT)
                {
                    client = ListBoxClientInfo_WOT.SelectedItem as ClientInfo;
                    // Close expander
                    CloseStartButtonExpander(textbox);

                    // Add new process to queue
                    QueueOfProcesses.AddAndRunProcess(client, CheckingState.InQueueClientCheck);
                }
                else if (textbox == TextBoxCheckRestart_WOWS)
                {
                    client = ListBoxClientInfo_WOWS.SelectedItem as ClientInfo;
                    // Close expander
                    CloseStartButtonExpander(textbox);

                    // Add new process to queue
                    QueueOfProcesses.AddAndRunProcess(client, CheckingState.InQueueClientCheck);
                }
                else if (textbox == TextBoxCheckRestart_WOWP)
                {
                    client = ListBoxClientInfo_WOWP.SelectedItem as ClientInfo;
                    // Close expander
                    CloseStartButtonExpander(textbox);

                    // Add new process to queue
                    QueueOfProcesses.AddAndRunProcess(client, CheckingState.InQueueClientCheck);
                }
                else if (textbox == TextBoxCheckRestart_TWA)
                {
                    client = ListBoxClientInfo_TWA.SelectedItem as ClientInfo;
                    // Close expander
                    CloseStartButtonExpander(textbox);

                    // Add new process to queue
                    QueueOfProcesses.AddAndRunProcess(client, CheckingState.InQueueClientCheck);
                }
                else if (textbox == TextBoxCheckRestart_CLBR)
                {
                    client = ListBoxClientInfo_CLBR.SelectedItem as ClientInfo;
                    // Close expander
                    CloseStartButtonExpander(textbox);

                    // Add new process to queue
                    QueueOfProcesses.AddAndRunProcess(client, CheckingState.InQueueClientCheck);
                }

                else if (textbox == TextBoxCheckRestart_WOTBlitz)
                {
                    client = ListBoxClientInfo_WOTBlitz.SelectedItem as ClientInfo;
                    // Close expander
                    CloseStartButtonExpander(textbox);

                    // Add new process to queue
                    QueueOfProcesses.AddAndRunProcess(client, CheckingState.InQueueClientCheck);
                }

                else if (textbox == TextBoxCheckRestart_NET)
                {
                    // The network tab queues a network check, while every game tab above queues a
                    // client check.
                    client = ListBoxClientInfo_NET.SelectedItem as ClientInfo;
                    // Close expander
                    CloseStartButtonExpander(textbox);

                    // Add new process to queue
                    QueueOfProcesses.AddAndRunProcess(client, CheckingState.InQueueNetworkCheck);
                }

            }
        }

        // Force Start Prosecc
        private void ForcedRunProcess(ClientInfo client, bool isForced)
        {
            // A null client does nothing. It comes from an empty selection or a button whose
            // DataContext is not a ClientInfo.
            if (client != null)
            {

                // The current state chooses the action. For the check, repair and network groups,
                // isForced picks the InProgress state over the InQueue state passed to
                // AddAndRunProcess. For example, a client in ExceptionClientRepair is passed as
                // InProgressClientRepair when forced and as InQueueClientRepair when not. A state
                // without a case here, such as InProgressClientCheck, leaves the switch with
                // nothing done.
                switch (client.ClientCheckingState)
                {
                    case CheckingState.NoneClientCheck:
                    case CheckingState.InQueueClientCheck:
                    case CheckingState.ExceptionClientCheck:
                    case CheckingState.UserCancelledClientCheck:
                        if (isForced)
                        {
                            QueueOfProcesses.AddAndRunProcess(client, CheckingState.InProgressClientCheck);
                        }
                        else
                        {
                            QueueOfProcesses.AddAndRunProcess(client, CheckingState.InQueueClientCheck);
                        }
                        break;
                    // A version mismatch goes to the client's updater instead of the queue, and
                    // isForced has no effect on it.
                    case CheckingState.VersionsDidntMatch:
                        RunClientUpdate(client);
                        break;
                    case CheckingState.InQueueClientRepair:
                    case CheckingState.ExceptionClientRepair:
                    case CheckingState.UserCancelledClientRepair:
                    case CheckingState.ClientDamaged:
                         if (isForced)
                        {
                            QueueOfProcesses.AddAndRunProcess(client, CheckingState.InProgressClientRepair);
                        }
                        else
                        {
                            QueueOfProcesses.AddAndRunProcess(client, CheckingState.InQueueClientRepair);
                        }

                        break;
                    case CheckingState.NoneNetworkCheck:
                    case CheckingState.InQueueNetworkCheck:
                    case CheckingState.ExceptionNetworkCheck:
                    case CheckingState.UserCancelledNetworkCheck:
                        // A network check needs a chosen server. Without one the user sees a
                        // warning dialog and nothing is queued.
                        if (client.SelectedServer != null)
                        {
                            if (isForced)
                            {
                                QueueOfProcesses.AddAndRunProcess(client, CheckingState.InProgressNetworkCheck);
                            }
                            else
                            {
                                QueueOfProcesses.AddAndRunProcess(client, CheckingState.InQueueNetworkCheck);
                            } 
                        }
                        else
                        {
                           Logging.ShowDialog(LocalizationManager.GetLocalizedString("Message_Select_Select_server"), InfoBlockIcon.WarningOrange, ModalDialogButtons.OK);
                        }
                        break;
                    // A completed check is not run again; the client is added to the reports view
                    // and that tab is shown.
                    case CheckingState.Completed:
                        AddClientToReport(client);
                        TabItemVewReports.IsSelected = true;
                        break;
                    // ClientDidntSelected has its own case but does nothing, the same as the
                    // states with no case.
                    case CheckingState.ClientDidntSelected:
                        break;
                }
                
            }
        }

        // Run Client Updater
        private void RunClientUpdate(ClientInfo client)
        {
            // Only the three updater types below do anything; any other UpdaterType value leaves
            // the client untouched and shows no dialog.
            if (client != null)
            {
                // The file is checked here so a missing updater is reported at once on the UI
                // thread, before any task starts. RunEVRETIA checks again because it can be called
                // with any path.
                if (client.UpdaterType == Updater.EVRETIA)
                {
                    if (File.Exists(client.EvretiaExePath))
                    {
                        var taskFactory = new TaskFactory();
                        // StartNew returns at once, so the click handler never waits for the
                        // updater. Because the lambda takes one parameter, the default
                        // CancellationToken binds as the state object passed in as r, which the
                        // body does not use.
                        taskFactory.StartNew(r =>
                        {
                            // EVRETIA is told to update through this argument. The launcher below is
                            // started with no arguments.
                            RunEVRETIA(client.EvretiaExePath, "--update");
                            // Reset after the updater is launched, so the next action for this
                            // client is a fresh check rather than another update. It runs on a
                            // pool thread and happens even when the launch fails, since RunEVRETIA
                            // catches its own errors.
                            client.ClientCheckingState = CheckingState.NoneClientCheck;
                            client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                        }, default(CancellationToken));
                    }
                    else
                    {
                        // EVRETIA not found message
                        Logging.ShowDialog(LocalizationManager.GetLocalizedString("Message_EVRETIA_Not_Found"), InfoBlockIcon.Info, ModalDialogButtons.OK);
                    }
                }

                else if (client.UpdaterType == Updater.Launcher)
                {
                    // The launcher goes through the same RunEVRETIA path with empty arguments. It
                    // gets the same existence recheck, start and dialog, then the same reset of
                    // state and info icon.
                    if (File.Exists(client.LauncherExePath))
                    {
                        var taskFactory = new TaskFactory();
                        taskFactory.StartNew(r =>
                        {
                            RunEVRETIA(client.LauncherExePath, string.Empty);
                            client.ClientCheckingState = CheckingState.NoneClientCheck;
                            client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                        }, default(CancellationToken));
                    }
                    else
                    {
                        // FENRIREL.Launcher not found message
                        Logging.ShowDialog(LocalizationManager.GetLocalizedString("Message_Launcher_Not_Found"), InfoBlockIcon.Info, ModalDialogButtons.OK);
                    }
                }

                else if (client.UpdaterType == Updater.Steam)
                {
                    // run steam to update process
                    var taskFactory = new TaskFactory();
                    // Unlike the other two updaters, Steam has no existence check before the task
                    // starts. A missing executable shows up as an exception from Process.Start,
                    // which is caught below and shown with its message.
                    taskFactory.StartNew(r =>
                    {
                        try
                        {
                            // The path is built from the 32-bit Program Files folder plus
                            // Steam\Steam.exe; on a typical 64-bit Windows that gives C:\Program
                            // Files (x86)\Steam\Steam.exe.
                            var processToRun = new ProcessStartInfo
                            {
                                FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), @"Steam" ,@"Steam.exe")
                            };
                            // With UseShellExecute off, the file is started directly as an
                            // executable rather than through the shell.
                            processToRun.UseShellExecute = false;
                            Process.Start(processToRun);
                            Logging.ShowDialog(LocalizationManager.GetLocalizedString("Message_EVRETIA_Will_Run_For_Update"), InfoBlockIcon.Info, ModalDialogButtons.OK);
                        }
                        catch (Exception excetion)
                        {
                            Logging.ShowDialog(string.Format(LocalizationManager.GetLocalizedString("Message_Error"), excetion.Message), InfoBlockIcon.Info, ModalDialogButtons.OK);
                        }
                        // The reset comes after the try/catch, so it runs whether or not Steam
                        // started.
                        client.ClientCheckingState = CheckingState.NoneClientCheck;
                        client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                    }, default(CancellationToken));
                }
            }
            else
            {
                // Client not selected message
                Logging.ShowDialog(LocalizationManager.GetLocalizedString("Message_EVRETIA_Not_Found"), InfoBlockIcon.Info, ModalDialogButtons.OK);
            }
        }

        // Run EVRETIA for updates
        private void RunEVRETIA(string evretiaPath, string arguments)
        {
            // Every failure, including an error from Process.Start, ends as a dialog with the
            // exception message. Callers running this inside a task therefore never see an
            // exception.
            try
            {
                // A missing file is reported with the EVRETIA not-found message, and that message
                // is used whether the path is for EVRETIA or the launcher.
                if (File.Exists(evretiaPath))
                {
                    var processToRun = new ProcessStartInfo
                    {
                        FileName = evretiaPath,
                        Arguments = arguments
                    };
                    processToRun.UseShellExecute = false;
                    // The started process is not waited on, so the dialog below appears as soon as
                    // the launch succeeds, not when the update ends.
                    Process.Start(processToRun);
                    Logging.ShowDialog(LocalizationManager.GetLocalizedString("Message_EVRETIA_Will_Run_For_Update"), InfoBlockIcon.Info, ModalDialogButtons.OK);
                }
                else
                {
                    // Error message about EVRETIA not found in client folder
                    Logging.ShowDialog(LocalizationManager.GetLocalizedString("Message_EVRETIA_Not_Found"), InfoBlockIcon.Info, ModalDialogButtons.OK);
                }
            }
            catch (Exception exception)
            {
                Logging.ShowDialog(string.Format(LocalizationManager.GetLocalizedString("Message_Error"), exception.Message), InfoBlockIcon.Info, ModalDialogButtons.OK);
            }
        }

        // Updating Process Trough ViewProcess 
        private void ButtonStart_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same button-to-list mapping as the check-start handler, but passes isForced
            // as true. A client that can be checked or repaired is therefore handed over with its
            // InProgress state.
            var button = sender as Button;
            if (button != null)
            {
                ClientInfo client = null;

                if (button == ButtonStart_WOT)
                {
                    client = ListBoxClientInfo_WOT.SelectedItem as ClientInfo;
                }
                else if (button == ButtonStart_WOWS)
                {
                    client = ListBoxClientInfo_WOWS.SelectedItem as ClientInfo;
                }
                else if (button == ButtonStart_WOWP)
                {
                    client = ListBoxClientInfo_WOWP.SelectedItem as ClientInfo;
                }
                else if (button == ButtonStart_TWA)
                {
                    client = ListBoxClientInfo_TWA.SelectedItem as ClientInfo;
                }
                else if (button == ButtonStart_CLBR)
                {
                    client = ListBoxClientInfo_CLBR.SelectedItem as ClientInfo;
                }
                else if (button == ButtonStart_WOTBlitz)
                {
                    client = ListBoxClientInfo_WOTBlitz.SelectedItem as ClientInfo;
                }

                else if (button == ButtonStart_NET)
                {
                    client = ListBoxClientInfo_NET.SelectedItem as ClientInfo;
                }
                ForcedRunProcess(client, true);
            }
        }

        // Updating Pause Trough ViewProcess 
        private void ButtonPause_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                ClientInfo client = null;

                // Each tab's pause button is matched to that tab's selected client, which is
                // passed to QueueOfProcesses.CancelProcess.
                if (button == ButtonPause_WOT)
                {
                    client = ListBoxClientInfo_WOT.SelectedItem as ClientInfo;
                }
                else if (button == ButtonPause_WOWS)
                {
                    client = ListBoxClientInfo_WOWS.SelectedItem as ClientInfo;
                }
                else if (button == ButtonPause_WOWP)
                {
                    client = ListBoxClientInfo_WOWP.SelectedItem as ClientInfo;
                }
                else if (button == ButtonPause_TWA)
                {
                    client = ListBoxClientInfo_TWA.SelectedItem as ClientInfo;
                }
                else if (button == ButtonPause_CLBR)
                {
                    client = ListBoxClientInfo_CLBR.SelectedItem as ClientInfo;
                }
                else if (button == ButtonPause_WOTBlitz)
                {
                    client = ListBoxClientInfo_WOTBlitz.SelectedItem as ClientInfo;
                }

                else if (button == ButtonPause_NET)
                {
                    client = ListBoxClientInfo_NET.SelectedItem as ClientInfo;
                }
                QueueOfProcesses.CancelProcess(client);
                
            }
        }

        // Updating Process Trough QueueProcess 
        private void ButtonStart_Queue_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                // The client comes from the button's DataContext rather than a list selection.
                // Anything other than a ClientInfo gives null, which ForcedRunProcess ignores.
                var client = button.DataContext as ClientInfo;

                ForcedRunProcess(client, true);

            }
        }

        // Updating Pause Trough QueueProcess 
        private void ButtonPause_Queue_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                var client = button.DataContext as ClientInfo;
                if (client != null)
                {
                    // Pause passes the client to CancelProcess, while the stop handler below
                    // passes it to RemoveProcess.
                    QueueOfProcesses.CancelProcess(client);
                }
            }
        }

        // Updating Stop Trough QueueProcess 
        private void ButtonStop_Queue_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                var client = button.DataContext as ClientInfo;
                if (client != null)
                {
                    QueueOfProcesses.RemoveProcess(client);
                }
            }
        }

        // Additional Handle for lastest item
        private void RunQueueLink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Forwards the press to the left-menu tab handler as if TabItemNotifications itself
            // had been pressed, with the same mouse event.
            TabItem_PreviewMouseLeftButtonDown_LeftMenuAnimation(TabItemNotifications, e);
        }

        // Change interface language
        private void comboBoxLangChange_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cb = sender as ComboBox;
            if (cb != null)
            {
                // The selection is matched by reference against the three known items, and any
                // other selection changes and saves nothing. Each change sets the culture through
                // LocalizationManager at once and writes the whole config back to its XML file.
                if (cb.SelectedItem == ComboBoxItemRussianLang)
                {
                    LocalizationManager.Language = new CultureInfo("ru-RU");

                    // The saved code is not the culture name: ru-RU is stored as ru, en-GB as en
                    // and zh-CN as zh_cn.
                    TalnoNorConfig.Lang = "ru";
                    Serialize.SerializeXMLToFile(TalnoNorConfig, TalnoNorConfigFilePath);
                }
                else if (cb.SelectedItem == ComboBoxItemEnglishLang)
                {
                    LocalizationManager.Language = new CultureInfo("en-GB");

                    TalnoNorConfig.Lang = "en";
                    Serialize.SerializeXMLToFile(TalnoNorConfig, TalnoNorConfigFilePath);
                }
                else if (cb.SelectedItem == ComboBoxItemZhCnLang)
                {
                    LocalizationManager.Language = new CultureInfo("zh-CN");

                    TalnoNorConfig.Lang = "zh_cn";
                    Serialize.SerializeXMLToFile(TalnoNorConfig, TalnoNorConfigFilePath);
                }
            }
        }

        // ViewReport FileDialog Opener
        private void TextBoxOpenReport_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The filter is written as label|pattern, so the dialog lists only files with the
            // .evretia extension.
            var filter = "TalnoNor report file|*.evretia";

            // RestoreDirectory makes the dialog put the process's current directory back when it
            // closes, so browsing to another folder does not change how relative paths resolve
            // elsewhere.
            var openFileDialog = new OpenFileDialog()
                {
                    Filter = filter,
                    RestoreDirectory = true
                };

            // ShowDialog returns a nullable bool; only an explicit true, meaning a file was
            // chosen, opens a report, and cancel or close skips it.
            if (openFileDialog.ShowDialog() == true)
            {
                // The reports combo box is disabled while the report loads and its selections are
                // set, then enabled again. OpenReportFromFile catches exceptions from the load, so
                // the re-enable also runs after a failed open.
                ComboBoxReportsList_REP.IsEnabled = false;

                OpenReportFromFile(openFileDialog.FileName);

                ComboBoxReportsList_REP.IsEnabled = true;
            }

            // The expander closes whether or not a file was chosen. A sender that is not a TextBox
            // gives null, which CloseStartButtonExpander ignores.
            var textbox = sender as TextBox;
            CloseStartButtonExpander(textbox);
        }

        // Close Expander Changer
        private void CloseStartButtonExpander(TextBox tb)
        {
            // Any of a tab's open-report, view-report or check-restart text boxes closes that
            // tab's start expander. The two report-tab text boxes close the send-report expander
            // instead. A null or unlisted text box does nothing.
            if (tb != null)
            {
                if (tb == TextBoxOpenReport_WOT || tb == TextBoxViewReport_WOT || tb == TextBoxCheckRestart_WOT)
                {
                    ExpanderStartToolTip_WOT.IsExpanded = false;
                }
                else if (tb == TextBoxOpenReport_WOWS || tb == TextBoxViewReport_WOWS || tb == TextBoxCheckRestart_WOWS)
                {
                    ExpanderStartToolTip_WOWS.IsExpanded = false;
                }
                else if (tb == TextBoxOpenReport_WOWP || tb == TextBoxViewReport_WOWP || tb == TextBoxCheckRestart_WOWP)
                {
                    ExpanderStartToolTip_WOWP.IsExpanded = false;
                }
                else if (tb == TextBoxOpenReport_TWA || tb == TextBoxViewReport_TWA || tb == TextBoxCheckRestart_TWA)
                {
                    ExpanderStartToolTip_TWA.IsExpanded = false;
                }
                else if (tb == TextBoxOpenReport_CLBR || tb == TextBoxViewReport_CLBR || tb == TextBoxCheckRestart_CLBR)
                {
                    ExpanderStartToolTip_CLBR.IsExpanded = false;
                }
                else if (tb == TextBoxOpenReport_WOTBlitz || tb == TextBoxViewReport_WOTBlitz || tb == TextBoxCheckRestart_WOTBlitz)
                {
                    ExpanderStartToolTip_WOTBlitz.IsExpanded = false;
                }
                else if (tb == TextBoxOpenReport_NET || tb == TextBoxViewReport_NET || tb == TextBoxCheckRestart_NET)
                {
                    ExpanderStartToolTip_NET.IsExpanded = false;
                }
                else if (tb == TextBoxOpenReport_REP || tb == TextBoxOpenFolder_REP)
                {
                    ExpanderSendReportToolTip_REP.IsExpanded = false;
                }
            }
        }

        // Open ViewReport from File
        private void OpenReportFromFile(string reportPath)
        {
            try
            {
                // The wait cursor is cleared after the try/catch, so it is reset on success, when
                // the log gives nothing, and after an error.
                Mouse.OverrideCursor = Cursors.Wait;
                var evretiaLog = FileManager.GetDataFromGzipLog(reportPath, true);

                // A null log, or a log without a client name, ends the method with no dialog and
                // no change to the reports view.
                if (evretiaLog != null && evretiaLog.ClientName != null)
                {
                    var report = new ClientInfo();

                    // The stored name is compared with the ClientType member names using an
                    // ordinal, case-sensitive string Equals. For example, a log whose ClientName
                    // is WorldOfWarships gets the display name World of Warships and
                    // ClientType.WorldOfWarships.
                    if (evretiaLog.ClientName != null && evretiaLog.ClientName.Equals(ClientType.WorldOfTanks.ToString()))
                    {
                        report.ClientName = "World of Tanks";
                        report.ClientType = ClientType.WorldOfTanks;
                    }
                    else if (evretiaLog.ClientName != null && evretiaLog.ClientName.Equals(ClientType.WorldOfWarplanes.ToString()))
                    {
                        report.ClientName = "World of Warplanes";
                        report.ClientType = ClientType.WorldOfWarplanes;
                    }
                    else if (evretiaLog.ClientName != null && evretiaLog.ClientName.Equals(ClientType.WorldOfWarships.ToString()))
                    {
                        report.ClientName = "World of Warships";
                        report.ClientType = ClientType.WorldOfWarships;
                    }
                    else if (evretiaLog.ClientName != null && evretiaLog.ClientName.Equals(ClientType.Arena.ToString()))
                    {
                        report.ClientName = "Total War Arena";
                        report.ClientType = ClientType.Arena;
                    }
                    else if (evretiaLog.ClientName != null && evretiaLog.ClientName.Equals(ClientType.Caliber.ToString()))
                    {
                        report.ClientName = "Caliber";
                        report.ClientType = ClientType.Caliber;
                    }
                    else if (evretiaLog.ClientName != null && evretiaLog.ClientName.Equals(ClientType.Wotblitz.ToString()))
                    {
                        report.ClientName = "Wotblitz";
                        report.ClientType = ClientType.Wotblitz;
                    }
                    else
                    {
                        // An unrecognised name is kept exactly as written, and ClientType is not
                        // set by this method; whatever value it holds is then passed to the region
                        // lookup below.
                        report.ClientName = evretiaLog.ClientName;
                    }
                    report.ClientRegion = evretiaLog.ClientRegion;
                    // The region comes from the report when present. Otherwise it is parsed from
                    // the config XML stored in the report. GameInfoXml is read only for EVRETIA
                    // installs, and the launcher config is used for Launcher and for any missing
                    // or unknown installer value.
                    if (string.IsNullOrEmpty(report.ClientRegion))
                    {
                        var clientManager = new ClientManager();
                        // ClientWasInstalled holds the updater as text and is compared with the
                        // enum member name, so only the exact strings Launcher or EVRETIA select a
                        // specific branch.
                        if (evretiaLog.ClientWasInstalled != null && evretiaLog.ClientWasInstalled.Equals(Updater.Launcher.ToString()))
                        {
                            report.ClientRegion = clientManager.GetClientRegionFromXmlString(evretiaLog.WOTLauncherCfg, report.ClientType, Updater.Launcher);
                        }
                        else if (evretiaLog.ClientWasInstalled != null && evretiaLog.ClientWasInstalled.Equals(Updater.EVRETIA.ToString()))
                        {
                            report.ClientRegion = clientManager.GetClientRegionFromXmlString(evretiaLog.GameInfoXml, report.ClientType, Updater.EVRETIA);
                        }
                        else
                        {
                            report.ClientRegion = clientManager.GetClientRegionFromXmlString(evretiaLog.WOTLauncherCfg, report.ClientType, Updater.Launcher);
                        }
                    }

                    report.LastCreatedReportPath = reportPath;

                    // Every occurrence of the text netreports is removed from the path, not only a
                    // folder with that name, before the directory is taken. For a path without
                    // that text, D:\Game\reports\a.evretia gives D:\Game\reports.
                    var clientDirectory = Path.GetDirectoryName(reportPath.Replace("netreports", string.Empty));

                    // Add client to exists or new client if OpenReport action opend correctly
                    if (ClientInfoList_REP != null)
                    {
                        // The first lookup needs a client with the same name, the same region and
                        // a ClientDirectoryPath equal to the folder derived above. Every part
                        // requires non-null values, so a report whose region is still null matches
                        // neither lookup and always becomes a new entry.
                        var reportExisted = ClientInfoList_REP.FirstOrDefault(client => client.ClientName != null && report.ClientName != null &&
                                                    client.ClientName.Equals(report.ClientName)
                                                    &&
                                                    client.ClientRegion != null && report.ClientRegion != null &&
                                                    client.ClientRegion.Equals(report.ClientRegion)
                                                    &&
                                                    client.ClientDirectoryPath != null && client.ClientDirectoryPath.Equals(clientDirectory));
                        if (reportExisted == null)
                        {
                            // Failing that, reports opened from files are grouped under a single
                            // entry for each name and region. That entry's ClientDirectoryPath
                            // holds the fixed text Message_TextBlockReportFromFile_REP as a marker
                            // in place of a folder.
                            var secondAtempt = ClientInfoList_REP.FirstOrDefault(client => client.ClientName != null && report.ClientName != null &&
                                                    client.ClientName.Equals(report.ClientName)
                                                    &&
                                                    client.ClientRegion != null && report.ClientRegion != null &&
                                                    client.ClientRegion.Equals(report.ClientRegion)
                                                    &&
                                                    client.ClientDirectoryPath != null &&
                                                    client.ClientDirectoryPath.Equals("Message_TextBlockReportFromFile_REP"));
                            if (secondAtempt == null)
                            {
                                // The new entry stores the marker, so later reports with the same
                                // name and region join it through the second lookup rather than
                                // creating more entries.
                                report.ClientDirectoryPath = "Message_TextBlockReportFromFile_REP";
                                InsertClientInfoToCollection(ClientInfoList_REP, report);
                                ListBoxClientInfo_REP.SelectedItem = report;
                            }
                            else
                            {
                                // A path already in the list is not added twice, so reopening the
                                // same file only selects it again.
                                if (!secondAtempt.ReportsList.Contains(reportPath))
                                {
                                    secondAtempt.ReportsList.Add(reportPath);
                                }
                                ListBoxClientInfo_REP.SelectedItem = secondAtempt;
                            }
                            ComboBoxReportsList_REP.SelectedItem = reportPath;
                        }
                        else
                        {
                            if (!reportExisted.ReportsList.Contains(reportPath))
                            {
                                reportExisted.ReportsList.Add(reportPath);
                            }
                            ListBoxClientInfo_REP.SelectedItem = reportExisted;
                            ComboBoxReportsList_REP.SelectedItem = reportPath;
                        }
                    }

                    // The reports tab is shown even when ClientInfoList_REP is null and the report
                    // was added nowhere.
                    TabItemVewReports.IsSelected = true;
                }
            }
            catch (Exception exception)
            {
                // The localized prefix and the exception message are joined with no separator
                // between them.
                Logging.ShowDialog(LocalizationManager.GetLocalizedString("Message_FormViewer_Error_Occured_Open_Report") + exception.Message, InfoBlockIcon.WarningOrange, ModalDialogButtons.OK);
                // Besides the dialog, the error is appended to TalnoNorError.log next to the
                // executable, with a timestamp in the current culture format plus the stack trace.
                try
                {
                    // A failure while writing this log file is swallowed by the inner catch, so
                    // the dialog above remains the only visible result of the error.
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка при открытии отчета: {1}" + Environment.NewLine, DateTime.Now.ToString(), exception.Message + "|" + exception.StackTrace));
                }
                catch (Exception) { }
            }
            Mouse.OverrideCursor = null;
        }
        #endregion
    }
}
