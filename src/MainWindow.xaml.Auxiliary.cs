/*
 * Code-behind for the main window's own chrome and a few per-tab helpers: it closes the slide-out
 * left menu with animations, drags the borderless window, opens links and the About panel, and
 * reads or writes client options on the WOT and WOWS tabs. Two drag handlers share one idiom:
 * record the window position, call DragMove, and treat an unchanged position as a plain click.
 * Switching to the network tab carries the selected client over by matching ClientDirectoryPath,
 * and every tab switch restyles the tab headers. A window-wide preview mouse handler collapses
 * each expander unless the press landed inside it or on its toggle button. The WOWS handlers keep
 * DumpWowsIsEnabled as the last dump state read from or written to disk, so a failed write can
 * restore the check box.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using TalnoNor.Client.Model;
using TalnoNor.Controls;
using TalnoNor.Localization;
using TalnoNor.Manager;

namespace TalnoNor
{
    public partial class MainWindow : Window
    {

        #region AUXILIARY CODE

        // Close Left Menue
        private void CloseLeftMenue()
        {
            // The flag stays true until the width animation completes, so other code can tell that
            // a menu animation is still running.
            LeftMenuAnimationIsRuning = true;

            // The width and overlay color animations both last 250 ms, so the menu shrinks while
            // the dimming overlay fades out.
            DoubleAnimation tabControlLeftMenuWidthAnimation = new DoubleAnimation();
            // Only To is set, so the animation starts from the current width, and with the default
            // HoldEnd fill behavior the width stays at TabItemLeftMenuMaxWidth afterwards.
            tabControlLeftMenuWidthAnimation.To = TabItemLeftMenuMaxWidth;
            tabControlLeftMenuWidthAnimation.Duration = TimeSpan.FromMilliseconds(250);

            ColorAnimation blockGridAnimation = new ColorAnimation();
            blockGridAnimation.Duration = TimeSpan.FromMilliseconds(250);

            // Deselection and clearing the flag wait for the end of the animation, so a tab
            // selected during the 250 ms is reset to no selection as well.
            tabControlLeftMenuWidthAnimation.Completed += (a, c) =>
            {
                tabControlLeftMenu.SelectedIndex = -1;
                LeftMenuAnimationIsRuning = false;
            };
            tabControlLeftMenu.BeginAnimation(WidthProperty, tabControlLeftMenuWidthAnimation);

            // The string parses to a color with zero alpha, so the overlay fades from its current
            // color to fully transparent.
            blockGridAnimation.To = (Color)ColorConverter.ConvertFromString("#00000000");
            // The overlay is collapsed only after the fade; collapsing it first would hide the
            // fade and stop it receiving mouse input at once.
            blockGridAnimation.Completed += (a, c) =>
            {
                BlockGrid.Visibility = Visibility.Collapsed;
            };
            // The color is animated on the brush object held by BlockGrid.Background, not on the
            // Grid itself.
            BlockGrid.Background.BeginAnimation(SolidColorBrush.ColorProperty, blockGridAnimation);

        }

        // Movement handler for mock window
        private void GridForWindowMove_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button to be down; this check guards the call.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // The position is sampled before and after because DragMove returns only once the
                // button is released; an unchanged Left and Top means the press was a click, not a
                // drag.
                double oldLeft = Application.Current.MainWindow.Left;
                double oldTop = Application.Current.MainWindow.Top;

                DragMove();

                if (oldLeft != Application.Current.MainWindow.Left || oldTop != Application.Current.MainWindow.Top)
                {
                    // A press that really moved the window is marked handled so it does not bubble
                    // on to parent elements as a click.
                    e.Handled = true;
                }
            }
        }

        // Movement handler for window for the tabItem to the right of the window
        private void GridForTabItemAdd_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Handled is set at once in this tunneling handler, so the tab item under the grid
            // never receives the press, whether it turns into a drag or a click.
            e.Handled = true;
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                double oldLeft = Application.Current.MainWindow.Left;
                double oldTop = Application.Current.MainWindow.Top;

                DragMove();

                // A press that moved the window ends here; a press released in place counts as a
                // click and calls OpenExeSelectionDialog.
                if (oldLeft != Application.Current.MainWindow.Left || oldTop != Application.Current.MainWindow.Top)
                {
                    return;
                }
                else
                {
                    OpenExeSelectionDialog();
                }

            }
        }

        /// <summary>
        /// Runs on every selection change of the games tab control in two parts: when the network
        /// tab replaces another tab, preselect the network client whose ClientDirectoryPath equals
        /// the one chosen on the tab being left; then restyle the tab headers. Each part has its
        /// own try, so a failure in the first does not skip the restyling.
        /// </summary>
        private void TabControlWithGames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // We choose if it is an update network button and a network tab will open
            try
            {
                // SelectionChanged also bubbles up from nested selectors such as the client list
                // boxes; their items are not TabItems, so the casts below give null and this part
                // is skipped for them. Only the first removed and added items are used, matching a
                // TabControl's single selection.
                if (e.RemovedItems != null && e.RemovedItems.Count > 0 && e.AddedItems != null && e.AddedItems.Count > 0)
                {
                    TabItem previousTabItem = e.RemovedItems[0] as TabItem;
                    TabItem newTabItem = e.AddedItems[0] as TabItem;

                    if (previousTabItem != null && newTabItem != null)
                    {
                        // Nothing happens when the network tab is left, or when the previous tab
                        // is not one of the six game tabs checked below.
                        if (newTabItem == TabItemNetwork)
                        {
                            if (previousTabItem == TabItemWot)
                            {
                                // Each branch below differs only in which list box supplies the
                                // selected client.
                                ClientInfo selectedClient = ListBoxClientInfo_WOT.SelectedItem as ClientInfo;
                                if (selectedClient != null)
                                {
                                    // string.Equals is an ordinal, case-sensitive compare, so
                                    // paths differing only in letter case or a trailing separator
                                    // do not match. FirstOrDefault takes the first of any
                                    // duplicates; with no match the network list keeps its current
                                    // selection.
                                    ClientInfo matchingNetClient = ClientInfoList_NET.FirstOrDefault(client => client.ClientDirectoryPath != null
                                            && client.ClientDirectoryPath.Equals(selectedClient.ClientDirectoryPath));

                                    if (matchingNetClient != null)
                                    {
                                        ListBoxClientInfo_NET.SelectedItem = matchingNetClient;
                                    }
                                }
                            }
                            else if (previousTabItem == TabItemWoWp)
                            {
                                ClientInfo selectedClient = ListBoxClientInfo_WOWP.SelectedItem as ClientInfo;
                                if (selectedClient != null)
                                {
                                    ClientInfo matchingNetClient = ClientInfoList_NET.FirstOrDefault(client => client.ClientDirectoryPath != null
                                            && client.ClientDirectoryPath.Equals(selectedClient.ClientDirectoryPath));

                                    if (matchingNetClient != null)
                                    {
                                        ListBoxClientInfo_NET.SelectedItem = matchingNetClient;
                                    }
                                }
                            }
                            else if (previousTabItem == TabItemWoWs)
                            {
                                ClientInfo selectedClient = ListBoxClientInfo_WOWS.SelectedItem as ClientInfo;
                                if (selectedClient != null)
                                {
                                    ClientInfo matchingNetClient = ClientInfoList_NET.FirstOrDefault(client => client.ClientDirectoryPath != null
                                            && client.ClientDirectoryPath.Equals(selectedClient.ClientDirectoryPath));

                                    if (matchingNetClient != null)
                                    {
                                        ListBoxClientInfo_NET.SelectedItem = matchingNetClient;
                                    }
                                }
                            }
                            else if (previousTabItem == TabItemTWA)
                            {
                                ClientInfo selectedClient = ListBoxClientInfo_TWA.SelectedItem as ClientInfo;
                                if (selectedClient != null)
                                {
                                    ClientInfo matchingNetClient = ClientInfoList_NET.FirstOrDefault(client => client.ClientDirectoryPath != null
                                            && client.ClientDirectoryPath.Equals(selectedClient.ClientDirectoryPath));

                                    if (matchingNetClient != null)
                                    {
                                        ListBoxClientInfo_NET.SelectedItem = matchingNetClient;
                                    }
                                }
                            }
                            else if (previousTabItem == TabItemCLBR)
                            {
                                ClientInfo selectedClient = ListBoxClientInfo_CLBR.SelectedItem as ClientInfo;
                                if (selectedClient != null)
                                {
                                    ClientInfo matchingNetClient = ClientInfoList_NET.FirstOrDefault(client => client.ClientDirectoryPath != null
                                            && client.ClientDirectoryPath.Equals(selectedClient.ClientDirectoryPath));

                                    if (matchingNetClient != null)
                                    {
                                        ListBoxClientInfo_NET.SelectedItem = matchingNetClient;
                                    }
                                }
                            }
                            else if (previousTabItem == TabItemWOTBlitz)
                            {
                                ClientInfo selectedClient = ListBoxClientInfo_WOTBlitz.SelectedItem as ClientInfo;
                                if (selectedClient != null)
                                {
                                    ClientInfo matchingNetClient = ClientInfoList_NET.FirstOrDefault(client => client.ClientDirectoryPath != null
                                            && client.ClientDirectoryPath.Equals(selectedClient.ClientDirectoryPath));

                                    if (matchingNetClient != null)
                                    {
                                        ListBoxClientInfo_NET.SelectedItem = matchingNetClient;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // We always do that getting the selected tab becomes horizontal, and the one next closer to the window of the left becomes vertical
            try
            {
                // SelectedIndex is -1 when no tab is selected; restyling is skipped then and the
                // headers keep their previous styles.
                if (TabControlWithGames.SelectedIndex >= 0)
                {
                    Style tabItemHorizontalEndStyle = null;
                    Style tabItemHorizontalStyle = null;
                    // FindResource throws when a key is missing; the exception is swallowed, the
                    // styles stay null and restyling is skipped.
                    try
                    {
                        tabItemHorizontalEndStyle = this.FindResource("TabItemHorizontalEndStyle") as Style;
                        tabItemHorizontalStyle = this.FindResource("TabItemHorizontalStyle") as Style;
                    }
                    catch (Exception)
                    {

                    }
                    
                    if (tabItemHorizontalEndStyle != null && tabItemHorizontalStyle != null)
                    {


                        // The foreach casts every item to TabItem, so an item of another type
                        // throws and the outer catch ends the restyling part way. The Style
                        // compare avoids reassigning a style a tab already has.
                        foreach (TabItem tabItem in TabControlWithGames.Items)
                        {
                            if (tabItem.Style != tabItemHorizontalStyle)
                            {
                                tabItem.Style = tabItemHorizontalStyle;
                            }
                        }

                        // Walks left from the selected tab to the nearest visible one and gives it
                        // the end style, skipping hidden and collapsed tabs. Example: selected
                        // index 3, tab 2 collapsed and tab 1 visible gives tab 1 the end style;
                        // selecting index 0 leaves every tab horizontal.
                        for (int i = TabControlWithGames.SelectedIndex - 1; i >= 0; i--)
                        {
                            TabItem backTabItem = TabControlWithGames.Items[i] as TabItem;
                            if (backTabItem != null)
                            {
                                if (backTabItem.Visibility == Visibility.Visible)
                                {
                                    backTabItem.Style = tabItemHorizontalEndStyle;
                                    break;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        // Handle Hide About Dialog
        private void GridForCloseAbout_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Hides the About panel and its overlay together; Hidden keeps both in layout, unlike
            // Collapsed.
            AboutGrid.Visibility = Visibility.Hidden;
            BlockGridForAbout.Visibility = Visibility.Hidden;
        }

        // Handle Show About Dialog
        private void TextBoxAbout_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // BlockGrid is collapsed at once, and CloseLeftMenue then fades its brush and
            // collapses it again when the fade ends; BlockGridForAbout is the overlay shown with
            // the About panel.
            AboutGrid.Visibility = Visibility.Visible;
            BlockGrid.Visibility = Visibility.Collapsed;
            CloseLeftMenue();

            BlockGridForAbout.Visibility = Visibility.Visible;
        }

        // Handle Open Hyperlink
        private static void OpenHyperlink(string link)
        {
            try
            {
                // new Uri throws on a relative or malformed string, and Process.Start can throw
                // too; both are swallowed, so a bad link opens nothing. AbsoluteUri passes the
                // normalized, escaped form of the address.
                Process.Start(new ProcessStartInfo(new Uri(link).AbsoluteUri));
            }
            catch (Exception)
            {
            }
        }

        // Handle Open Hyperlink
        private void TextBoxOpenLink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Text boxes built by AddTextBoxToPanelWithLinks carry their address in Tag; an empty
            // tag string skips the call.
            FrameworkElement frameworkElement = sender as FrameworkElement;
            if (frameworkElement != null && !String.IsNullOrEmpty(frameworkElement.Tag.ToString()))
            {
                OpenHyperlink(frameworkElement.Tag.ToString());
            }
        }

        // Add TextBox to StackPanelWithLinks
        private void AddTextBoxToPanelWithLinks(string text, string tagWithLink, StackPanel panelWithLinks, UIElement addBeforeUIElement)
        {
            // Builds a styled text box that opens tagWithLink when pressed and inserts it into
            // panelWithLinks in front of addBeforeUIElement.
            TextBox textBoxLink = new TextBox();
            // FindResource throws if the key is missing; the null check covers only a resource
            // that is not a Style.
            Style textBoxLinkStyle = this.FindResource("TextBoxLinkStyleWithIcon") as Style;
            if (textBoxLinkStyle != null)
            {
                textBoxLink.Style = textBoxLinkStyle;
            }
            // Foreground, margin and alignment are set as local values, which take precedence over
            // the same setters in the style.
            textBoxLink.Foreground = new SolidColorBrush(Colors.White);
            textBoxLink.Margin = new Thickness(20, 0, 20, 10);
            textBoxLink.HorizontalAlignment = HorizontalAlignment.Left;
            textBoxLink.VerticalAlignment = VerticalAlignment.Stretch;
            textBoxLink.UseLayoutRounding = true;
            textBoxLink.Text = text;
            textBoxLink.Tag = tagWithLink;
            // The tunneling preview handler fires before the TextBox handles the press itself, and
            // it does not mark the press handled.
            textBoxLink.PreviewMouseLeftButtonDown += TextBoxOpenLink_PreviewMouseLeftButtonDown;


            // IndexOf returns -1 when addBeforeUIElement is null or not a child, and the box then
            // goes to the top. Example: children A, B, Anchor give index 2, so the new box lands
            // between B and Anchor; later calls with the same anchor stack above it in call order.
            int index = panelWithLinks.Children.IndexOf(addBeforeUIElement);
            if (index >= 0)
            {
                panelWithLinks.Children.Insert(index, textBoxLink);
            }
            else
            {
                panelWithLinks.Children.Insert(0, textBoxLink);
            }
        }

        // Handle Close Application
        private void GridForCloseApp_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Shutdown ends the application as a whole, not just this window.
            Application.Current.Shutdown();
        }

        // Handle Minimize Application
        private void GridForMinimize_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Minimizes Application.Current.MainWindow rather than referring to this instance
            // directly.
            Application.Current.MainWindow.WindowState = WindowState.Minimized;
        }

        // Handle Expander Control for Settings PC
        private void ExpanderGeneral_Expanded(object sender, RoutedEventArgs e)
        {
            // Set exactly one expander to IsExpanded == true
            Expander expanderSender = sender as Expander;

            // Accordion behavior: every other Expander that shares the sender's StackPanel parent
            // is collapsed. Expanders in other containers, or a sender whose parent is not a
            // StackPanel, are left alone. Setting IsExpanded to false raises Collapsed rather than
            // Expanded, so this does not recurse.
            if (expanderSender != null)
            {
                StackPanel expanderSenderParent = expanderSender.Parent as StackPanel;

                if (expanderSenderParent != null)
                {
                    foreach (var item in expanderSenderParent.Children)
                    {
                        Expander expanderItem = item as Expander;
                        if (expanderItem != null && item != sender)
                        {
                            expanderItem.IsExpanded = false;
                        }
                    }
                }
            }
        }

        // Handle Click Event for End Each Expander
        private void Window_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Tunneling handler for the whole window, so it sees each press before any child
            // handles it. An expander stays open only if the press landed inside it or on its
            // toggle button; the toggle button is excluded so that a press on it is left to the
            // button's own handling.
            try
            {
                // PC
                Visual fe = e.OriginalSource as Visual;

                // An OriginalSource that is not a Visual, such as a text element inside a
                // TextBlock, gives null and no expander is collapsed. IsDescendantOf also returns
                // true for the element itself.
                if (fe != null)
                {
                    // The checks are independent of each other; an exception from any of them
                    // skips all later ones through the empty catch.
                    if (!fe.IsDescendantOf(ExpanderSettings_PC) && !fe.IsDescendantOf(TogleButtonSettings_PC))
                        ExpanderSettings_PC.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderLinks_PC) && !fe.IsDescendantOf(TogleButtonLinks_PC))
                        ExpanderLinks_PC.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderPowerPlan_PC) && !fe.IsDescendantOf(TogleButtonPowerPlan_PC))
                        ExpanderPowerPlan_PC.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderStartToolTip_PC) && !fe.IsDescendantOf(TogleButtonCheckStart_PC))
                        ExpanderStartToolTip_PC.IsExpanded = false;

                    // WOT
                    if (!fe.IsDescendantOf(ExpanderSettings_WOT) && !fe.IsDescendantOf(TogleButtonSettings_WOT))
                        ExpanderSettings_WOT.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderClientInfo_WOT) && !fe.IsDescendantOf(TogleButtonClientInfo_WOT))
                        ExpanderClientInfo_WOT.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderLinks_WOT) && !fe.IsDescendantOf(TogleButtonLinks_WOT))
                        ExpanderLinks_WOT.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderStartToolTip_WOT) && !fe.IsDescendantOf(TogleButtonCheckStart_WOT))
                        ExpanderStartToolTip_WOT.IsExpanded = false;

                    // WoWs
                    if (!fe.IsDescendantOf(ExpanderSettings_WOWS) && !fe.IsDescendantOf(TogleButtonSettings_WOWS))
                    {
                        ExpanderSettings_WOWS.IsExpanded = false;
                    }

                    if (!fe.IsDescendantOf(ExpanderClientInfo_WOWS) && !fe.IsDescendantOf(TogleButtonClientInfo_WOWS))
                        ExpanderClientInfo_WOWS.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderLinks_WOWS) && !fe.IsDescendantOf(TogleButtonLinks_WOWS))
                        ExpanderLinks_WOWS.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderStartToolTip_WOWS) && !fe.IsDescendantOf(TogleButtonCheckStart_WOWS))
                        ExpanderStartToolTip_WOWS.IsExpanded = false;

                    // WoWp
                    if (!fe.IsDescendantOf(ExpanderSettings_WOWP) && !fe.IsDescendantOf(TogleButtonSettings_WOWP))
                        ExpanderSettings_WOWP.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderClientInfo_WOWP) && !fe.IsDescendantOf(TogleButtonClientInfo_WOWP))
                        ExpanderClientInfo_WOWP.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderLinks_WOWP) && !fe.IsDescendantOf(TogleButtonLinks_WOWP))
                        ExpanderLinks_WOWP.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderStartToolTip_WOWP) && !fe.IsDescendantOf(TogleButtonCheckStart_WOWP))
                        ExpanderStartToolTip_WOWP.IsExpanded = false;


                    // TWA
                    if (!fe.IsDescendantOf(ExpanderSettings_TWA) && !fe.IsDescendantOf(TogleButtonSettings_TWA))
                        ExpanderSettings_TWA.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderClientInfo_TWA) && !fe.IsDescendantOf(TogleButtonClientInfo_TWA))
                        ExpanderClientInfo_TWA.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderLinks_TWA) && !fe.IsDescendantOf(TogleButtonLinks_TWA))
                        ExpanderLinks_TWA.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderStartToolTip_TWA) && !fe.IsDescendantOf(TogleButtonCheckStart_TWA))
                        ExpanderStartToolTip_TWA.IsExpanded = false;

                    // CLBR
                    if (!fe.IsDescendantOf(ExpanderSettings_CLBR) && !fe.IsDescendantOf(TogleButtonSettings_CLBR))
                        ExpanderSettings_CLBR.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderClientInfo_CLBR) && !fe.IsDescendantOf(TogleButtonClientInfo_CLBR))
                        ExpanderClientInfo_CLBR.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderLinks_CLBR) && !fe.IsDescendantOf(TogleButtonLinks_CLBR))
                        ExpanderLinks_CLBR.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderStartToolTip_CLBR) && !fe.IsDescendantOf(TogleButtonCheckStart_CLBR))
                        ExpanderStartToolTip_CLBR.IsExpanded = false;

                    // WOTBlitz
                    if (!fe.IsDescendantOf(ExpanderSettings_WOTBlitz) && !fe.IsDescendantOf(TogleButtonSettings_WOTBlitz))
                        ExpanderSettings_WOTBlitz.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderClientInfo_WOTBlitz) && !fe.IsDescendantOf(TogleButtonClientInfo_WOTBlitz))
                        ExpanderClientInfo_WOTBlitz.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderLinks_WOTBlitz) && !fe.IsDescendantOf(TogleButtonLinks_WOTBlitz))
                        ExpanderLinks_WOTBlitz.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderStartToolTip_WOTBlitz) && !fe.IsDescendantOf(TogleButtonCheckStart_WOTBlitz))
                        ExpanderStartToolTip_WOTBlitz.IsExpanded = false;

                    // NET
                    if (!fe.IsDescendantOf(ExpanderSettings_NET) && !fe.IsDescendantOf(TogleButtonSettings_NET))
                        ExpanderSettings_NET.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderClientInfo_NET) && !fe.IsDescendantOf(TogleButtonClientInfo_NET))
                        ExpanderClientInfo_NET.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderLinks_NET) && !fe.IsDescendantOf(TogleButtonLinks_NET))
                        ExpanderLinks_NET.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderStartToolTip_NET) && !fe.IsDescendantOf(TogleButtonCheckStart_NET))
                        ExpanderStartToolTip_NET.IsExpanded = false;

                    // REP
                    if (!fe.IsDescendantOf(ExpanderSettings_REP) && !fe.IsDescendantOf(TogleButtonSettings_REP))
                        ExpanderSettings_REP.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderClientInfo_REP) && !fe.IsDescendantOf(TogleButtonClientInfo_REP))
                        ExpanderClientInfo_REP.IsExpanded = false;

                    if (!fe.IsDescendantOf(ExpanderLinks_REP) && !fe.IsDescendantOf(TogleButtonLinks_REP))
                        ExpanderLinks_REP.IsExpanded = false;

                    // The REP group pairs its fourth expander with the send-report toggle instead
                    // of a start-check toggle.
                    if (!fe.IsDescendantOf(ExpanderSendReportToolTip_REP) && !fe.IsDescendantOf(TogleButtonSendReport_REP))
                        ExpanderSendReportToolTip_REP.IsExpanded = false;
                }
            }
            catch (Exception)
            {
            }
        }


        #region Client Options WOT Tab

        /// <summary>
        /// When a client is picked in the WOT list, the dumps check box shows whether both files
        /// exist in the client folder, but only for Undefined and EVRETIA clients; for other
        /// updater types the box keeps whatever the previous client left.
        /// </summary>
        private void ListBoxClientInfo_WOT_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (e.AddedItems != null && e.AddedItems.Count > 0)
                {
                    ClientInfo clientInfo = e.AddedItems[0] as ClientInfo;
                    if (clientInfo != null)
                    {
                        if (clientInfo.UpdaterType == Updater.Undefined || clientInfo.UpdaterType == Updater.EVRETIA)
                        {
                            // Path.Combine throws on a null ClientDirectoryPath; the catch then
                            // leaves the check box as it was.
                            string errorMonitorPath = Path.Combine(clientInfo.ClientDirectoryPath, "DravazaErrorMonitor.exe");
                            string dbgHelpPath = Path.Combine(clientInfo.ClientDirectoryPath, "dbghelp.dll");
                            // Both files are required; either one alone unchecks the box.
                            if (File.Exists(errorMonitorPath) && File.Exists(dbgHelpPath))
                            {
                                CheckBoxEnableDumps_WOT.IsChecked = true;
                            }
                            else
                            {
                                CheckBoxEnableDumps_WOT.IsChecked = false;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        // Close Client Info Expander when clinet changed
        private void ListBoxClientInfo_WOT_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Any left press in the list collapses the client info expander, including a press on
            // the item already selected.
            ExpanderClientInfo_WOT.IsExpanded = false;
        }

        #endregion Client Options WOT Tab

        #region Client Options WOWS Tab

        /// <summary>
        /// Loads the graphics API choice and crash-dump flag of the picked WOWS client from its XML
        /// files into the combo box and check box; other updater types change neither control.
        /// </summary>
        private void ListBoxClientInfo_WOWS_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (e.AddedItems != null && e.AddedItems.Count > 0)
                {
                    ClientInfo clientInfo = e.AddedItems[0] as ClientInfo;
                    if (clientInfo != null)
                    {
                        if (clientInfo.UpdaterType == Updater.Undefined || clientInfo.UpdaterType == Updater.EVRETIA)
                        {
                            // For Steam, preferences.xml is read from ClientDirectoryPath just as
                            // for EVRETIA, but engine_config.xml is looked up next to ClientFilePath.
                            string preferencesXmlPath = Path.Combine(clientInfo.ClientDirectoryPath, "preferences.xml");
                            // The returned value is used directly as the combo box index, on the
                            // same 0 and 1 scale that the write handler below uses.
                            ComboBoxGraphicApi_WOWS.SelectedIndex = ConfigXmlManager.GetGraphicsAPIActiveOption_WOWS(preferencesXmlPath);

                            string engineConfigXmllPath = Path.Combine(clientInfo.ClientDirectoryPath, "res", "engine_config.xml");
                            // DumpWowsIsEnabled records the state read from disk;
                            // CheckBoxEnableDumps_WOWS_Click restores the box from it after a
                            // failed write.
                            DumpWowsIsEnabled = ConfigXmlManager.GetCrashDumpStatus_WOWS(engineConfigXmllPath);
                            CheckBoxEnableDumps_WOWS.IsChecked = DumpWowsIsEnabled;
                        }
                        else if (clientInfo.UpdaterType == Updater.Steam)
                        {
                            string preferencesXmlPath = Path.Combine(clientInfo.ClientDirectoryPath, "preferences.xml");
                            ComboBoxGraphicApi_WOWS.SelectedIndex = ConfigXmlManager.GetGraphicsAPIActiveOption_WOWS(preferencesXmlPath);

                            string engineConfigXmllPath = Path.Combine(Path.GetDirectoryName(clientInfo.ClientFilePath), "res", "engine_config.xml");
                            DumpWowsIsEnabled = ConfigXmlManager.GetCrashDumpStatus_WOWS(engineConfigXmllPath);
                            CheckBoxEnableDumps_WOWS.IsChecked = DumpWowsIsEnabled;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        // Hendle GraphicAPI ComboBoxItem Selected
        private void ComboBoxItemDX_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Captured before any work because this preview handler runs before the combo box
            // applies the pressed item; every failure path writes it back.
            int oldSelectedIndex = ComboBoxGraphicApi_WOWS.SelectedIndex;
            try
            {
                ComboBoxItem comboBoxItem = sender as ComboBoxItem;
                if (comboBoxItem != null)
                {
                    ClientInfo selectedClient = ListBoxClientInfo_WOWS.SelectedItem as ClientInfo;
                    if (selectedClient != null)
                    {
                        string preferencesXmlPath = string.Empty;
                        // For updater types other than Undefined, EVRETIA and Steam the path stays
                        // empty. File.Exists then returns false and the not-found dialog is shown.
                        if (selectedClient.UpdaterType == Updater.Undefined || selectedClient.UpdaterType == Updater.EVRETIA)
                        {
                            preferencesXmlPath = Path.Combine(selectedClient.ClientDirectoryPath, "preferences.xml");
                        }
                        else if (selectedClient.UpdaterType == Updater.Steam)
                        {
                            preferencesXmlPath = Path.Combine(selectedClient.ClientDirectoryPath, "preferences.xml");
                        }

                        if (File.Exists(preferencesXmlPath))
                        {
                            // Defaults to 1 and its display name when the sender is neither DX
                            // item; the name only fills the message text.
                            int selectedGraphicApi = 1;
                            string graphicsApiName = "DirectX 11";

                            if (comboBoxItem == ComboBoxItemDX9)
                            {
                                selectedGraphicApi = 0;
                                graphicsApiName = "DirectX 9";
                            }
                            else if (comboBoxItem == ComboBoxItemDX11)
                            {
                                selectedGraphicApi = 1;
                                graphicsApiName = "DirectX 11";
                            }

                            // graphicsAPI: 0 - DX 9; 1 - DX 11;
                            if (ConfigXmlManager.SetGraphicsAPIActiveOption_WOWS(preferencesXmlPath, selectedGraphicApi))
                            {
                                // The localized message is a format string whose placeholder
                                // receives the API name.
                                Logging.ShowDialog(string.Format(LocalizationManager.GetLocalizedString("Message_Graphics_API_activated"), graphicsApiName), InfoBlockIcon.Info, ModalDialogButtons.OK);
                            }
                            else
                            {
                                // A failed write also uses the Info icon, and the combo box goes
                                // back to the captured index.
                                Logging.ShowDialog(string.Format(LocalizationManager.GetLocalizedString("Message_Failed_Graphics_API_activated"), graphicsApiName), InfoBlockIcon.Info, ModalDialogButtons.OK);
                                ComboBoxGraphicApi_WOWS.SelectedIndex = oldSelectedIndex;
                            }

                        }
                        else
                        {
                            // The dialog shows the path that was checked.
                            Logging.ShowDialog(string.Format(LocalizationManager.GetLocalizedString("Message_File_Not_Found"), preferencesXmlPath), InfoBlockIcon.Info, ModalDialogButtons.OK);
                            ComboBoxGraphicApi_WOWS.SelectedIndex = oldSelectedIndex;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as Path.Combine on a null directory, shows its message with
                // the orange warning icon and restores the index.
                Logging.ShowDialog(string.Format(LocalizationManager.GetLocalizedString("Message_Error"), ex.Message), InfoBlockIcon.WarningOrange, ModalDialogButtons.OK);
                ComboBoxGraphicApi_WOWS.SelectedIndex = oldSelectedIndex;
            }
        }

        // Handle enable dump saveing
        private void CheckBoxEnableDumps_WOWS_Click(object sender, RoutedEventArgs e)
        {
            // ToggleButton raises Click after flipping IsChecked, so the box already holds the
            // requested state here. A write is attempted only when engine_config.xml exists.
            try
            {
                CheckBox checkBoxSender = sender as CheckBox;
                if (checkBoxSender != null)
                {
                    ClientInfo selectedClient = ListBoxClientInfo_WOWS.SelectedItem as ClientInfo;
                    if (selectedClient != null)
                    {
                        // As in the graphics handler, other updater types leave this path empty,
                        // File.Exists returns false, and the not-found branch runs.
                        string engineConfigXmllPath = string.Empty;
                        if (selectedClient.UpdaterType == Updater.Undefined || selectedClient.UpdaterType == Updater.EVRETIA)
                        {
                            engineConfigXmllPath = Path.Combine(selectedClient.ClientDirectoryPath, "res", "engine_config.xml");
                        }
                        else if (selectedClient.UpdaterType == Updater.Steam)
                        {
                            engineConfigXmllPath = Path.Combine(Path.GetDirectoryName(selectedClient.ClientFilePath), "res", "engine_config.xml");
                        }

                        if (File.Exists(engineConfigXmllPath))
                        {
                            // On success the cached value follows the box; on failure the box
                            // reverts to the cached value without a dialog.
                            if (ConfigXmlManager.SetCrashDumpStatus_WOWS(engineConfigXmllPath, CheckBoxEnableDumps_WOWS.IsChecked))
                            {
                                DumpWowsIsEnabled = CheckBoxEnableDumps_WOWS.IsChecked;
                            }
                            else
                            {
                                CheckBoxEnableDumps_WOWS.IsChecked = DumpWowsIsEnabled;
                            }
                        }
                        else
                        {
                            // The box is restored before the dialog is shown, so it displays the
                            // old state alongside the message.
                            CheckBoxEnableDumps_WOWS.IsChecked = DumpWowsIsEnabled;
                            Logging.ShowDialog(String.Format(LocalizationManager.GetLocalizedString("Message_File_Not_Found"), engineConfigXmllPath), InfoBlockIcon.Info, ModalDialogButtons.OK);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception reverts the box to the cached state and reports the message with
                // the orange warning icon.
                CheckBoxEnableDumps_WOWS.IsChecked = DumpWowsIsEnabled;
                Logging.ShowDialog(String.Format(LocalizationManager.GetLocalizedString("Message_Error"), ex.Message), InfoBlockIcon.WarningOrange, ModalDialogButtons.OK);
            }
        }

        #endregion Client Options WOWS Tab
        #endregion AUXILIARY CODE
    }
}
