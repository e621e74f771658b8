/*
 * Holds MainWindow handlers for several tabs and for the custom window frame. Client entries are
 * kept in observable collections ordered by ClientType, and ClientDirectoryPath is the key that
 * detects duplicates. PC configuration, news and power plan state are read from manager classes
 * into shared fields. Most failures are appended to TalnoNorError.log or to the static power log
 * rather than shown. A Win32 message hook keeps the window's width-to-height ratio while it is
 * resized, and P/Invoke calls start native drag and resize loops. The left menu slides open and
 * closed through 250 ms animations, and LeftMenuAnimationIsRuning makes header clicks that arrive
 * while one runs do nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using TalnoNor.Client.Model;

namespace TalnoNor
{
    public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        #region Методы для вкладки сети

        /// <summary>
        /// Inserts itemForInsert where it would stand if the collection were sorted by ClientType,
        /// unless an entry with the same ClientDirectoryPath is already present. The position comes
        /// from sorting a copy with the new item appended. OrderBy is stable, so the new item lands
        /// after existing items of equal ClientType. Example: types [1, 1, 3] plus a new type 2
        /// give the copy [1, 1, 3, 2], sorted [1, 1, 2, 3], index 2, so the item goes in before the
        /// type-3 entry.
        /// </summary>
        private void InsertClientInfoToCollectionNet(ObservableCollection<ClientInfo> collectionForInsert, ClientInfo itemForInsert)
        {
            try
            {
                // Entries with a null ClientDirectoryPath never match, so an item whose own path
                // is null is always treated as new.
                ClientInfo itemInCollection = collectionForInsert.FirstOrDefault(client => (client.ClientDirectoryPath != null) && (client.ClientDirectoryPath.Equals(itemForInsert.ClientDirectoryPath)));

                if (itemInCollection == null)
                {
                    // Sorting a copy leaves the bound collection untouched; only the single Insert
                    // below changes it and raises a change notification.
                    List<ClientInfo> _list = new List<ClientInfo>();

                    foreach (ClientInfo itemInCllection in collectionForInsert)
                    {
                        _list.Add(itemInCllection);
                    }

                    _list.Add(itemForInsert);

                    List<ClientInfo> _sortedList = _list.OrderBy(client => client.ClientType).ToList();

                    // The index is a position in the sorted copy, which equals the right position
                    // in the collection when that collection is already ordered by ClientType.
                    int _indexOfInsert = _sortedList.IndexOf(itemForInsert);

                    collectionForInsert.Insert(_indexOfInsert, itemForInsert);
                }
            }
            catch (Exception) { }
        }
        #endregion
    #region Методы для вкладки с отчетами по игре


    /// <summary>
    /// Adds or replaces the report-tab entry for client, keyed by ClientDirectoryPath. It then
    /// rebuilds ClientInfoList_REP in ClientType order, drops entries with no reports, and selects
    /// the client and its newest report. A clone from CloneForRep is stored rather than client
    /// itself, and only when LastCreatedReportPath names an existing file; otherwise the list keeps
    /// what it had. Any exception is appended to TalnoNorError.log.
    /// </summary>
    private void AddClientToReport(ClientInfo client)
    {
        try
        {
            ClientInfo itemInCollection = ClientInfoList_REP.FirstOrDefault(item => (item.ClientDirectoryPath != null) && (item.ClientDirectoryPath.Equals(client.ClientDirectoryPath)));

            if (itemInCollection == null)
            {
                if (!string.IsNullOrEmpty(client.LastCreatedReportPath) && File.Exists(client.LastCreatedReportPath))
                {
                    ClientInfoList_REP.Add(client.CloneForRep());
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(client.LastCreatedReportPath) && File.Exists(client.LastCreatedReportPath))
                {
                    int itemIndex = ClientInfoList_REP.IndexOf(itemInCollection);
                    // Replacing by index keeps the entry's position until the rebuild below. A
                    // client whose report file is gone keeps its older clone.
                    ClientInfoList_REP[itemIndex] = client.CloneForRep();
                }
            }

            // ToList takes a snapshot before Clear, so the loop below reads the sorted items and
            // not the now-empty collection.
            var sortedCollection = ClientInfoList_REP.OrderBy(item => item.ClientType).ToList();

            ClientInfoList_REP.Clear();

            foreach (var item in sortedCollection)
            {
                // Entries whose ReportsList is empty are dropped, so even the clone just added can
                // vanish here. The lookup below then finds nothing and the first entry is selected
                // instead.
                if (item.ReportsList.Count > 0)
                {
                    ClientInfoList_REP.Add(item);
                }
            }

            // The lookup is repeated because the rebuild may have removed the client's entry.
            ClientInfo newItemInCollection = ClientInfoList_REP.FirstOrDefault(item => (item.ClientDirectoryPath != null) && (item.ClientDirectoryPath.Equals(client.ClientDirectoryPath)));

            if (newItemInCollection != null)
            {
                ListBoxClientInfo_REP.SelectedItem = newItemInCollection;

                if (File.Exists(newItemInCollection.LastCreatedReportPath))
                {
                    // SelectedItem is set to the path string itself, so it takes effect only when
                    // the combo box holds that exact string.
                    ComboBoxReportsList_REP.SelectedItem = newItemInCollection.LastCreatedReportPath;
                }
                else
                {
                    if (ComboBoxReportsList_REP.Items.Count > 0)
                    {
                        ComboBoxReportsList_REP.SelectedIndex = 0;
                    }
                }
            }
            else
            {
                // Falls back to the first entry when the client was filtered out, so the tab still
                // shows a selection while the list is not empty.
                if (ListBoxClientInfo_REP.Items.Count > 0)
                {
                    ListBoxClientInfo_REP.SelectedIndex = 0;
                }
            }
        }
        catch (Exception ex)
        {
            // Errors go to TalnoNorError.log in the application's base directory instead of
            // reaching the user.
            try
            {
                // Each line holds the local time, a fixed message, and the exception message and
                // stack trace joined by '|'. The inner catch drops failures of the log write
                // itself.
                File.AppendAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), String.Format("{0} - Ошибка при добавлении клиента во вкладку с отчетами: {1}" + Environment.NewLine, DateTime.Now.ToString(), (ex.Message + "|" + ex.StackTrace)));
            }
            catch (Exception) { }
        }
    }
    #endregion

    #region Методы для страницы конфигурации системы и оборудования

    /// <summary>
    /// Fills SystemInfoPC with OS, processor, memory, video, disk, motherboard, BIOS, display and
    /// sound details from WMIManager and DxDiagManager. Placeholder objects go in first, so if a
    /// later query throws, the OS, processor, memory and video fields not yet reached keep those
    /// placeholders. The exception is then logged. After each read, the requirement flags on the
    /// OS, processor and memory results are set to true and their WrongText is cleared, whatever
    /// the query returned.
    /// </summary>
    private void GetPCConfig()
    {
        try
        {
            SystemInfoPC.OsInfo = new TalnoNor.Model.SystemConfig.OSInfo();

            SystemInfoPC.Processor = new TalnoNor.Model.SystemConfig.ProcessorInfo();

            SystemInfoPC.Memory = new TalnoNor.Model.SystemConfig.MemoryInfo();

            SystemInfoPC.VideoCardInfoList = new ObservableCollection<TalnoNor.Model.SystemConfig.VideoCardInfo>();
            // The list starts with one entry whose DriverVersion is empty and keeps it until
            // GetVideoController replaces the whole list.
            SystemInfoPC.VideoCardInfoList.Add(new TalnoNor.Model.SystemConfig.VideoCardInfo() { DriverVersion = string.Empty });

            SystemInfoPC.OsInfo = TalnoNor.Model.SystemConfig.WMIManager.GetOperatingSystem();
            SystemInfoPC.OsInfo.IsGoodVersion = true;
            SystemInfoPC.OsInfo.IsGoodOSBit = true;

            SystemInfoPC.Processor = TalnoNor.Model.SystemConfig.WMIManager.GetProcessor();
            SystemInfoPC.Processor.IsMeetsRequirements = true;
            SystemInfoPC.Processor.WrongText = string.Empty;

            SystemInfoPC.Memory = TalnoNor.Model.SystemConfig.WMIManager.GetMemoryInfo();
            SystemInfoPC.Memory.IsMeetsRequirements = true;
            SystemInfoPC.Memory.WrongText = string.Empty;

            SystemInfoPC.VideoCardInfoList = TalnoNor.Model.SystemConfig.WMIManager.GetVideoController();

            SystemInfoPC.DiskDriveInfoList = TalnoNor.Model.SystemConfig.WMIManager.GetDiskDrive();

            SystemInfoPC.MotherBoard = TalnoNor.Model.SystemConfig.WMIManager.GetMotherboard();

            SystemInfoPC.Bios = TalnoNor.Model.SystemConfig.WMIManager.GetBios();

            SystemInfoPC.DisplayDeviceList = TalnoNor.Model.SystemConfig.DxDiagManager.GetDisplayDevices();

            SystemInfoPC.SoundDeviceList = TalnoNor.Model.SystemConfig.DxDiagManager.GetSoundDevices();

            SystemInfoPC.SoundCaptureDeviceList = TalnoNor.Model.SystemConfig.DxDiagManager.GetSoundCaptureDevices();
        }
        catch (Exception ex)
        {
            try
            {
                File.AppendAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), String.Format("{0} - Ошибка во время получения конфигурации ПК : {1}" + Environment.NewLine, DateTime.Now.ToString(), (ex.Message + "|" + ex.StackTrace)));
            }
            catch (Exception) { }
        }
    }
    #endregion

    #region Новости c сервера ЦПП

    /// <summary>
    /// Loads news for TalnoNorConfig.Region into News_PC and keeps only items whose category title
    /// contains one of a fixed set of titles. The filter rewrites News_PC.news in place, so the
    /// stored object and the bound list hold the same filtered items. The binding to ListBoxNews_PC
    /// is posted through Dispatcher.BeginInvoke, so the method can run off the UI thread; all other
    /// work happens on the calling thread.
    /// </summary>
    private void GetNews()
    {
        try
        {
            TalnoNor.Manager.NewsManager newsManager = new TalnoNor.Manager.NewsManager();

            News_PC = newsManager.GetAllCscNewsForRegion(TalnoNorConfig.Region);

            // An item with a null category or title throws here. The exception is logged, and
            // News_PC keeps its unfiltered list, which is never bound.
            List<Model.News> news = News_PC.news.Where(item => item.category.title.Contains("World of Tanks") || item.category.title.Contains("World of Warplanes") || item.category.title.Contains("World of Warships") || item.category.title.Contains("Caliber") || item.category.title.Contains("Total War: ARENA")).ToList();

            // ToList above has already built the filtered copy, so clearing the source list here
            // does not affect it.
            News_PC.news.Clear();
            foreach (var item in news)
            {
                News_PC.news.Add(item);
            }

            Dispatcher.BeginInvoke((Action)(() => { ListBoxNews_PC.ItemsSource = News_PC.news; }));
        }
        catch (Exception ex)
        {
            try
            {
                File.AppendAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), String.Format("{0} - Ошибка во время получения новостей с сервера ЦПП : {1}" + Environment.NewLine, DateTime.Now.ToString(), (ex.Message + "|" + ex.StackTrace)));
            }
            catch (Exception) { }
        }
    }
    #endregion

    #region Работа с планом электропитания

    /// <summary>
    /// Проверка наличия активного плана электропитания
    /// </summary>
    private void CheckPowerScheme()
    {
        // Each step appends a line to the static PowerManager.LogForPowwerManager; this method and
        // SetPowerScheme only ever add to it.
        Manager.PowerManager _powerManager = new Manager.PowerManager();

        Manager.PowerManager.LogForPowwerManager = Manager.PowerManager.LogForPowwerManager + Localization.LocalizationManager.GetLocalizedString("Message_PowerPlan") + Environment.NewLine;

        try
        {
            // The result goes into the static PowScheme, which SetPowerScheme refreshes after each
            // successful change.
            Manager.PowerManager.PowScheme = _powerManager.GetActiveScheme();

            // A null scheme or alias counts as a failed check: the power panel is hidden and no
            // prompt is shown.
            if (Manager.PowerManager.PowScheme != null && Manager.PowerManager.PowScheme.Alias != null)
            {
                GridPower_PC.Visibility = Visibility.Visible;

                // The aliases are the powercfg names: SCHEME_MIN is High Performance,
                // SCHEME_BALANCED is Balanced and SCHEME_MAX is Power Saver, matching the radio
                // buttons checked below.
                if (!string.IsNullOrEmpty(Manager.PowerManager.PowScheme.Alias.Name) && Manager.PowerManager.PowScheme.Alias.Name.Equals("SCHEME_MIN"))
                {
                    Manager.PowerManager.LogForPowwerManager += string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Selected_Power_Plan"), Localization.LocalizationManager.GetLocalizedString("Message_PowerPlanHighPerformance")) + Environment.NewLine;

                    RadioButtonPowerPlan_High.IsChecked = true;
                    // LastCheckedPowerPlanRadiButton records the confirmed choice, which
                    // SetPowerScheme restores when a change fails.
                    LastCheckedPowerPlanRadiButton = RadioButtonPowerPlan_High;
                }
                else if (!string.IsNullOrEmpty(Manager.PowerManager.PowScheme.Alias.Name) && Manager.PowerManager.PowScheme.Alias.Name.Equals("SCHEME_BALANCED"))
                {
                    Manager.PowerManager.LogForPowwerManager += string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Selected_Power_Plan"), Localization.LocalizationManager.GetLocalizedString("Message_radioButtonBalanced")) + Environment.NewLine;

                    RadioButtonPowerPlan_Middle.IsChecked = true;
                    LastCheckedPowerPlanRadiButton = RadioButtonPowerPlan_Middle;
                }
                else if (!string.IsNullOrEmpty(Manager.PowerManager.PowScheme.Alias.Name) && Manager.PowerManager.PowScheme.Alias.Name.Equals("SCHEME_MAX"))
                {
                    Manager.PowerManager.LogForPowwerManager += string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Selected_Power_Plan"), Localization.LocalizationManager.GetLocalizedString("Message_radioButtonPowerSaver")) + Environment.NewLine;

                    RadioButtonPowerPlan_Low.IsChecked = true;
                    LastCheckedPowerPlanRadiButton = RadioButtonPowerPlan_Low;
                }
                else if (!string.IsNullOrEmpty(Manager.PowerManager.PowScheme.ActiveSchemeResponse))
                {
                    // For any other alias the raw ActiveSchemeResponse text is logged instead, and
                    // no radio button is checked.
                    Manager.PowerManager.LogForPowwerManager = Manager.PowerManager.LogForPowwerManager + Manager.PowerManager.PowScheme.ActiveSchemeResponse + Environment.NewLine;
                }

                if (!string.IsNullOrEmpty(Manager.PowerManager.PowScheme.Alias.Name))
                {
                    // Any plan other than High Performance, including an unrecognised one, brings
                    // up a yes/no prompt. Yes switches through SetPowerScheme, which shows its own
                    // result dialog; No is only logged.
                    if (!Manager.PowerManager.PowScheme.Alias.Name.Equals("SCHEME_MIN"))
                    {
                        if (Manager.Logging.ShowDialog(string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Do_you_want_to_activate_power_plan"), Localization.LocalizationManager.GetLocalizedString("Message_PowerPlanHighPerformance")), InfoBlockIcon.WarningOrange, Controls.ModalDialogButtons.YesNo))
                        {
                            SetPowerScheme(TalnoNor.Manager.Scheme.HighPerformance);
                        }
                        else
                        {
                            Manager.PowerManager.LogForPowwerManager = Manager.PowerManager.LogForPowwerManager + string.Format(Localization.LocalizationManager.GetLocalizedString("Message_User_declined_activate_power_plan"), Localization.LocalizationManager.GetLocalizedString("Message_PowerPlanHighPerformance")) + Environment.NewLine;
                        }
                    }
                }
            }
            else
            {
                Manager.PowerManager.LogForPowwerManager = Manager.PowerManager.LogForPowwerManager + Localization.LocalizationManager.GetLocalizedString("Message_Failed_check_power_plan") + Environment.NewLine;

                GridPower_PC.Visibility = Visibility.Collapsed;
            }
        }
        catch (Exception ex)
        {
            // Exceptions from reading the scheme or from the prompt are logged and hide the power
            // panel.
            Manager.PowerManager.LogForPowwerManager = Manager.PowerManager.LogForPowwerManager + string.Format(Localization.LocalizationManager.GetLocalizedString("Message_Error"), ex.Message) + Environment.NewLine;

            GridPower_PC.Visibility = Visibility.Collapsed;
        }
    }

        /// <summary>
        /// Maps the clicked radio button to a scheme by its Name, so renaming a button in XAML
        /// stops it from changing the plan. Senders that are not RadioButtons, or that have other
        /// names, are ignored.
        /// </summary>
        private void radioButtonPowerScheme_Click(object sender, RoutedEventArgs e)
        {
            RadioButton _radioButton = sender as RadioButton;

            if (_radioButton != null)
            {
                if (_radioButton.Name.Equals("RadioButtonPowerPlan_High"))
                {
                    SetPowerScheme(TalnoNor.Manager.Scheme.HighPerformance);
                }
                else
                {
                    if (_radioButton.Name.Equals("RadioButtonPowerPlan_Middle"))
                    {
                        SetPowerScheme(TalnoNor.Manager.Scheme.Balanced);
                    }
                    else
                    {
                        if (_radioButton.Name.Equals("RadioButtonPowerPlan_Low"))
                        {
                            SetPowerScheme(TalnoNor.Manager.Scheme.PowerSaver);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Activates scheme through PowerManager, then re-reads the active scheme, checks the
        /// matching radio button, and shows and logs the result. The localized scheme name is
        /// resolved before the try so the failure and error paths can use it too; a scheme outside
        /// the three cases leaves it empty. When activation fails or throws, the check goes back to
        /// LastCheckedPowerPlanRadiButton, because a clicked RadioButton is already checked by the
        /// time its Click handler runs.
        /// </summary>
        private void SetPowerScheme(TalnoNor.Manager.Scheme scheme)
        {
            string schemeName = string.Empty;

            switch (scheme)
            {
                case TalnoNor.Manager.Scheme.HighPerformance:
                    schemeName = Localization.LocalizationManager.GetLocalizedString("Message_PowerPlanHighPerformance");
                    break;
                case TalnoNor.Manager.Scheme.Balanced:
                    schemeName = Localization.LocalizationManager.GetLocalizedString("Message_radioButtonBalanced");
                    break;
                case TalnoNor.Manager.Scheme.PowerSaver:
                    schemeName = Localization.LocalizationManager.GetLocalizedString("Message_radioButtonPowerSaver");
                    break;
            }

            try
            {
                Manager.PowerManager _powerManager = new Manager.PowerManager();

                if (_powerManager.SetActiveScheme(scheme))
                {
                    // PowScheme is refreshed only on success, so after a failure it still
                    // describes the plan read earlier.
                    Manager.PowerManager.PowScheme = _powerManager.GetActiveScheme();

                    switch (scheme)
                    {
                        case TalnoNor.Manager.Scheme.HighPerformance:
                            RadioButtonPowerPlan_High.IsChecked = true;
                            LastCheckedPowerPlanRadiButton = RadioButtonPowerPlan_High;
                            break;
                        case TalnoNor.Manager.Scheme.Balanced:
                            RadioButtonPowerPlan_Middle.IsChecked = true;
                            LastCheckedPowerPlanRadiButton = RadioButtonPowerPlan_Middle;
                            break;
                        case TalnoNor.Manager.Scheme.PowerSaver:
                            RadioButtonPowerPlan_Low.IsChecked = true;
                            LastCheckedPowerPlanRadiButton = RadioButtonPowerPlan_Low;
                            break;
                        default:
                            break;
                    }

                    Manager.Logging.ShowDialog(String.Format(Localization.LocalizationManager.GetLocalizedString("Message_Power_plan_activated"), schemeName), InfoBlockIcon.Info, Controls.ModalDialogButtons.OK);

                    Manager.PowerManager.LogForPowwerManager = Manager.PowerManager.LogForPowwerManager + String.Format(Localization.LocalizationManager.GetLocalizedString("Message_Power_plan_activated"), schemeName) + Environment.NewLine;
                }
                else
                {
                    Manager.Logging.ShowDialog(String.Format(Localization.LocalizationManager.GetLocalizedString("Message_Failed_activate_power_plan"), schemeName), InfoBlockIcon.Info, Controls.ModalDialogButtons.OK);

                    Manager.PowerManager.LogForPowwerManager = Manager.PowerManager.LogForPowwerManager + String.Format(Localization.LocalizationManager.GetLocalizedString("Message_Failed_activate_power_plan"), schemeName) + Environment.NewLine;

                    // This is null until CheckPowerScheme or a successful change has recorded a
                    // choice. Until then the radio check stays where the click put it.
                    if (LastCheckedPowerPlanRadiButton != null)
                    {
                        LastCheckedPowerPlanRadiButton.IsChecked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Manager.Logging.ShowDialog(String.Format(Localization.LocalizationManager.GetLocalizedString("Message_Error_with_activation_power_plan"), schemeName) + ex.Message, InfoBlockIcon.WarningOrange, Controls.ModalDialogButtons.OK);

                Manager.PowerManager.LogForPowwerManager = Manager.PowerManager.LogForPowwerManager + String.Format(Localization.LocalizationManager.GetLocalizedString("Message_Error_with_activation_power_plan"), schemeName) + ex.Message + Environment.NewLine;

                if (LastCheckedPowerPlanRadiButton != null)
                {
                    LastCheckedPowerPlanRadiButton.IsChecked = true;
                }
            }
        }

        #endregion

        #region WindowStyle - Кастомные элементы для WindowChrome

        /// <summary>
        /// These are Win32 message values. WM_NCLBUTTONDOWN with HTCAPTION makes Windows treat a
        /// press as one on the title bar, and WM_SYSCOMMAND requests a system command.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0x00A1;
        private const int WM_SYSCOMMAND = 0x0112;
        private const int HTCAPTION = 2;

        /// <summary>
        /// Width to height, kept while the window is resized.
        /// </summary>
        private double _aspectRatio;

        /// <summary>
        /// These native user32 functions hand dragging and resizing to Windows' own move and size
        /// loops and read the cursor position.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetCursorPos(ref Win32Point pt);

        /// <summary>
        /// Sequential layout matches the native POINT that GetCursorPos fills.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct Win32Point
        {
            public int X;
            public int Y;
        }

        /// <summary>
        /// Mirrors the native WINDOWPOS structure field for field. The lParam of
        /// WM_WINDOWPOSCHANGING points to one, and DragHook edits it in place.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct WINDOWPOS
        {
            public IntPtr hwnd;
            public IntPtr hwndInsertAfter;
            public int x;
            public int y;
            public int cx;
            public int cy;
            public int flags;
        }

        /// <summary>
        /// The window messages that DragHook handles.
        /// </summary>
        private enum WM
        {
            WINDOWPOSCHANGING = 0x0046,
            EXITSIZEMOVE = 0x0232
        }

        /// <summary>
        /// Only the flag DragHook tests. It is set in WINDOWPOS.flags when the change leaves the
        /// size alone, as in a plain move.
        /// </summary>
        [Flags]
        private enum SWP
        {
            NOSIZE = 0x0001
        }

        /// <summary>
        /// Returns the cursor position in screen coordinates as GetCursorPos gives them, the same
        /// unit DragHook compares against WINDOWPOS.
        /// </summary>
        public static System.Windows.Point GetMousePosition()
        {
            Win32Point w32Mouse = new Win32Point();
            GetCursorPos(ref w32Mouse);
            return new System.Windows.Point(w32Mouse.X, w32Mouse.Y);
        }

        /// <summary>
        /// Runs once the native window exists, the earliest point at which its HwndSource can take
        /// the hook. The ratio comes from the Width and Height set at this moment and fixes the
        /// shape every later resize keeps.
        /// </summary>
        private void Window_SourceInitialized(object sender, System.EventArgs ea)
        {
            HwndSource hwndSource = (HwndSource)HwndSource.FromVisual((Window)sender);
            hwndSource.AddHook(DragHook);
            _aspectRatio = Width / Height;
        }

        /// <summary>
        /// Window procedure hook that forces every resize to keep _aspectRatio. On the first sizing
        /// WM_WINDOWPOSCHANGING of a resize, it decides from the nearer edge whether width or
        /// height leads. It keeps that choice in _adjustingHeight until WM_EXITSIZEMOVE ends the
        /// resize. Other messages pass through unhandled.
        /// </summary>
        private IntPtr DragHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch ((WM)msg)
            {
                case WM.WINDOWPOSCHANGING:
                    {
                        WINDOWPOS pos = (WINDOWPOS)Marshal.PtrToStructure(lParam, typeof(WINDOWPOS));
                        // Pure moves carry SWP_NOSIZE and are left alone, so dragging the window
                        // neither changes its size nor fixes the axis.
                        if ((pos.flags & (int)SWP.NOSIZE) != 0) return IntPtr.Zero;
                        Window wnd = (Window)HwndSource.FromHwnd(hwnd).RootVisual;
                        if (wnd == null) return IntPtr.Zero;
                        if (!_adjustingHeight.HasValue)
                        {
                            System.Windows.Point p = GetMousePosition();
                            // diffWidth is the cursor's distance to the nearer left or right
                            // edge, and diffHeight its distance to the nearer top or bottom edge.
                            // Both are in screen pixels, like WINDOWPOS.
                            double diffWidth = Math.Min(Math.Abs(p.X - pos.x), Math.Abs(p.X - pos.x - pos.cx));
                            double diffHeight = Math.Min(Math.Abs(p.Y - pos.y), Math.Abs(p.Y - pos.y - pos.cy));
                            // Example: window x=100, cx=800, y=50, cy=600, cursor at (905, 400).
                            // Then diffWidth = min(805, 5) = 5 and diffHeight = min(350, 250) =
                            // 250. Since 250 > 5, _adjustingHeight becomes true: the cursor is at
                            // a side edge, so height follows width.
                            _adjustingHeight = diffHeight > diffWidth;
                        }
                        // Continuing the example with a ratio of 16/9, cy becomes (int)(800 /
                        // 1.777...) = 450. Otherwise cx is derived from cy. The int casts
                        // truncate, so the ratio holds to within one pixel.
                        if (_adjustingHeight.Value) pos.cy = (int)(pos.cx / _aspectRatio); else pos.cx = (int)(pos.cy * _aspectRatio);

                        // Writing the edited struct back into lParam is what makes Windows use the
                        // adjusted size. Setting handled marks the message as processed, so it is
                        // not passed on to the rest of WPF's handling.
                        Marshal.StructureToPtr(pos, lParam, true);
                        handled = true;
                    }
                    break;
                case WM.EXITSIZEMOVE:
                    _adjustingHeight = null; //reset adjustment dimension and detect again next time window is resized
                    break;
            }
            return IntPtr.Zero;
        }

        #region Методы для кастомных кнопок в шаблоне WindowStyle

        /// <summary>
        /// Starts a native window move from a custom title area. Mouse capture is released first so
        /// the press is not held by a WPF element. A caption press is then sent, and Windows runs
        /// its own drag loop until the button is released.
        /// </summary>
        private void WindowDrag(object sender, MouseButtonEventArgs e)
        {
            ReleaseCapture();

            SendMessage(new WindowInteropHelper(this).Handle, WM_NCLBUTTONDOWN, (IntPtr)HTCAPTION, IntPtr.Zero);
        }

        /// <summary>
        /// Sends WM_SYSCOMMAND with a fixed command value to the window that hosts the sender,
        /// starting a system resize. The HwndSource is looked up from the sender, so the sender
        /// must be part of a shown window.
        /// </summary>
        private void WindowResize(object sender, MouseButtonEventArgs e)
        {
            HwndSource hwndSource = PresentationSource.FromVisual((Visual)sender) as HwndSource;

            SendMessage(hwndSource.Handle, WM_SYSCOMMAND, (IntPtr)61448, IntPtr.Zero);
        }
        #endregion 
        #endregion

        #region Анимация для левого меню и скрытие по щелчку за пределами левого меню

        /// <summary>
        /// Sets up the collapsed menu: no tab is selected, the width is narrowed to the widest tab
        /// header, and the games area is shifted right by that width. TabItemLeftMenuMaxWidth only
        /// grows in the loop, so it ends as the larger of its starting value and the widest header.
        /// </summary>
        private void tabControlLeftMenu_Loaded(object sender, RoutedEventArgs e)
        {
            tabControlLeftMenu.SelectedIndex = -1;

            foreach (TabItem item in tabControlLeftMenu.Items)
            {
                if (item.ActualWidth > TabItemLeftMenuMaxWidth)
                {
                    TabItemLeftMenuMaxWidth = item.ActualWidth;
                }
            }

            tabControlLeftMenu.Width = TabItemLeftMenuMaxWidth;

            // ActualWidth still holds the width from the last layout pass, before the Width set
            // just above takes effect. It therefore records the expanded width that the open
            // animation targets.
            TabControlLeftMenuMaxWidth = tabControlLeftMenu.ActualWidth;

            // The left margin equals the collapsed menu width, so the games area starts right
            // after the tab strip.
            BorderForTabControlWithGames.Margin = new Thickness(TabItemLeftMenuMaxWidth, 0, 0, 0);

            ExpanderGeneral.IsExpanded = true;
        }

        /// <summary>
        /// Takes over header clicks on a left-menu tab to slide the menu open or closed instead of
        /// letting the TabControl switch selection directly. Clicks inside the tab's content are
        /// left alone. Header clicks are marked handled and do nothing while an animation runs. A
        /// click on the selected tab closes the menu and fades the BlockGrid overlay out; a click
        /// on another tab while the menu is open only closes it; a click while the menu is closed
        /// selects that tab, opens the menu and fades the overlay in.
        /// </summary>
        private void TabItem_PreviewMouseLeftButtonDown_LeftMenuAnimation(object sender, MouseButtonEventArgs e)
        {
            try
            {
                TabItem ti = sender as TabItem;

                if (ti != null)
                {
                    UIElement content = ti.Content as UIElement;

                    // A tab whose content is not a UIElement is skipped entirely, so its click is
                    // not handled here.
                    if (content != null && !content.IsMouseOver)
                    {
                        e.Handled = true;

                        if (LeftMenuAnimationIsRuning)
                        {
                            return;
                        }

                        DoubleAnimation _hide = new DoubleAnimation();
                        _hide.To = TabItemLeftMenuMaxWidth;
                        _hide.Duration = TimeSpan.FromMilliseconds(250);

                        DoubleAnimation _show = new DoubleAnimation();
                        _show.To = TabControlLeftMenuMaxWidth;
                        _show.Duration = TimeSpan.FromMilliseconds(250);

                        ColorAnimation _color = new ColorAnimation();
                        _color.Duration = TimeSpan.FromMilliseconds(250);

                        // leftMenueAnimation_Completed clears LeftMenuAnimationIsRuning when the
                        // width animation ends. Every branch that sets the flag also starts a
                        // width animation with that handler.
                        if (ti.IsSelected)
                        {
                            LeftMenuAnimationIsRuning = true;

                            _hide.Completed += new EventHandler(leftMenueAnimation_Completed);

                            tabControlLeftMenu.BeginAnimation(TabControl.WidthProperty, _hide);

                            // Fades the overlay to fully transparent and only then collapses it,
                            // so it stays visible during the fade.
                            _color.To = (Color)ColorConverter.ConvertFromString("#00000000");
                            _color.Completed += new EventHandler((object animationSender, EventArgs animationArgs) =>
                            {
                                BlockGrid.Visibility = System.Windows.Visibility.Collapsed;
                            });
                            BlockGrid.Background.BeginAnimation(SolidColorBrush.ColorProperty, _color);
                        }
                        else
                        {
                            LeftMenuAnimationIsRuning = true;


                            // Width here reads the animated value, which is held after an
                            // animation ends, so it tells whether the menu is currently open.
                            if (tabControlLeftMenu.Width > TabItemLeftMenuMaxWidth)
                            {
                                _hide.Completed += new EventHandler(leftMenueAnimation_Completed);

                                tabControlLeftMenu.BeginAnimation(TabControl.WidthProperty, _hide);
                            }
                            else
                            {
                                LeftMenuAnimationIsRuning = true;

                                // The tab is selected before the menu widens, so its content is
                                // already in place while the menu opens.
                                ti.IsSelected = true;

                                _show.Completed += new EventHandler(leftMenueAnimation_Completed);

                                tabControlLeftMenu.BeginAnimation(TabControl.WidthProperty, _show);

                                _color.To = (Color)ColorConverter.ConvertFromString("#BF1E1E1E");
                                // The overlay becomes visible before it fades in to a dark, partly
                                // opaque color. Clicks on it go to BlockGrid_MouseLeftButtonDown.
                                BlockGrid.Visibility = System.Windows.Visibility.Visible;
                                BlockGrid.Background.BeginAnimation(SolidColorBrush.ColorProperty, _color);
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// A finished collapse leaves no menu tab selected, as CloseLeftMenue does; either way the
        /// menu takes clicks again.
        /// </summary>
        private void leftMenueAnimation_Completed(object sender, EventArgs e)
        {
            // After a collapse, the held width equals TabItemLeftMenuMaxWidth, so this test tells
            // a finished collapse from a finished expand.
            if (tabControlLeftMenu.Width <= TabItemLeftMenuMaxWidth)
            {
                tabControlLeftMenu.SelectedIndex = -1;
            }
            LeftMenuAnimationIsRuning = false;
        }

        /// <summary>
        /// Clears QueueOfProcesses.AlarmNotification whenever the notifications tab is selected or
        /// deselected. While that tab is selected, it points ListBoxQoueue at the client selected
        /// on the current game tab. The computer and reports tabs have no client to follow, so the
        /// queue selection is cleared. On game and network tabs the client is selected only when
        /// the queue contains it; otherwise the selection is cleared. Only the first removed and
        /// first added items are checked, and the as casts give null for items that are not
        /// TabItems.
        /// </summary>
        private void tabControlLeftMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems != null && e.RemovedItems.Count > 0)
            {
                TabItem removedTab = e.RemovedItems[0] as TabItem;

                if (removedTab != null && removedTab == TabItemNotifications)
                {
                    QueueOfProcesses.AlarmNotification = false;
                }
            }

            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                TabItem addedTab = e.AddedItems[0] as TabItem;

                if (addedTab != null && addedTab == TabItemNotifications)
                {
                    QueueOfProcesses.AlarmNotification = false;
                }
            }

            TabControl _tabControl = sender as TabControl;

            if (_tabControl != null)
            {
                if (_tabControl.SelectedItem == TabItemNotifications)
                {
                    if (TabControlWithGames.SelectedItem == TabItemComp)
                    {
                        ListBoxQoueue.SelectedIndex = -1;
                    }
                    else if (TabControlWithGames.SelectedItem == TabItemVewReports)
                    {
                        ListBoxQoueue.SelectedIndex = -1;
                    }
                    else if (TabControlWithGames.SelectedItem == TabItemWot)
                    {
                        if (ListBoxQoueue.Items.Contains(ListBoxClientInfo_WOT.SelectedItem))
                        {
                            ListBoxQoueue.SelectedItem = ListBoxClientInfo_WOT.SelectedItem;
                        }
                        else
                        {
                            ListBoxQoueue.SelectedIndex = -1;
                        }
                    }
                    else if (TabControlWithGames.SelectedItem == TabItemWoWp)
                    {
                        if (ListBoxQoueue.Items.Contains(ListBoxClientInfo_WOWP.SelectedItem))
                        {
                            ListBoxQoueue.SelectedItem = ListBoxClientInfo_WOWP.SelectedItem;
                        }
                        else
                        {
                            ListBoxQoueue.SelectedIndex = -1;
                        }
                    }
                    else if (TabControlWithGames.SelectedItem == TabItemWoWs)
                    {
                        if (ListBoxQoueue.Items.Contains(ListBoxClientInfo_WOWS.SelectedItem))
                        {
                            ListBoxQoueue.SelectedItem = ListBoxClientInfo_WOWS.SelectedItem;
                        }
                        else
                        {
                            ListBoxQoueue.SelectedIndex = -1;
                        }
                    }
                    else if (TabControlWithGames.SelectedItem == TabItemTWA)
                    {
                        if (ListBoxQoueue.Items.Contains(ListBoxClientInfo_TWA.SelectedItem))
                        {
                            ListBoxQoueue.SelectedItem = ListBoxClientInfo_TWA.SelectedItem;
                        }
                        else
                        {
                            ListBoxQoueue.SelectedIndex = -1;
                        }
                    }
                    else if (TabControlWithGames.SelectedItem == TabItemCLBR)
                    {
                        if (ListBoxQoueue.Items.Contains(ListBoxClientInfo_CLBR.SelectedItem))
                        {
                            ListBoxQoueue.SelectedItem = ListBoxClientInfo_CLBR.SelectedItem;
                        }
                        else
                        {
                            ListBoxQoueue.SelectedIndex = -1;
                        }
                    }
                    else if (TabControlWithGames.SelectedItem == TabItemWOTBlitz)
                    {
                        if (ListBoxQoueue.Items.Contains(ListBoxClientInfo_WOTBlitz.SelectedItem))
                        {
                            ListBoxQoueue.SelectedItem = ListBoxClientInfo_WOTBlitz.SelectedItem;
                        }
                        else
                        {
                            ListBoxQoueue.SelectedIndex = -1;
                        }
                    }
                    else if (TabControlWithGames.SelectedItem == TabItemNetwork)
                    {
                        if (ListBoxQoueue.Items.Contains(ListBoxClientInfo_NET.SelectedItem))
                        {
                            ListBoxQoueue.SelectedItem = ListBoxClientInfo_NET.SelectedItem;
                        }
                        else
                        {
                            ListBoxQoueue.SelectedIndex = -1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A click on the overlay outside the menu closes the menu through CloseLeftMenue.
        /// </summary>
        private void BlockGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            CloseLeftMenue();
        }
        #endregion
    }
}
