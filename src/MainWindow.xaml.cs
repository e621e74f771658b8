/*
 * Builds the application's main window: it loads configuration and the program version, prepares
 * one client list per product, hides settings toggles and damage-file trees, and sets process-wide
 * thread-pool and HTTP connection limits. Manager.Logging and the QueueProcesses instance both
 * receive the same modal dialog host, so progress and dialogs from either appear in this window.
 * Startup work follows the window lifecycle: the constructor does setup, Loaded finds clients and
 * starts the PC configuration and news loads on pool threads, and ContentRendered checks the power
 * scheme once the first frame is drawn.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using TalnoNor.Diagnostics;
using System.Security;
using Microsoft.Win32;
using System.Diagnostics;
using Client = TalnoNor.Client.Model;
using System.Net;
using System.Reflection;
using TalnoNor.Helpers;
using TalnoNor.Model.Client;
using System.Windows.Forms.DataVisualization.Charting;
using System.Timers;
using System.Xml.Serialization;
using System.Windows.Controls.Primitives;
using System.Diagnostics.Eventing;
using TalnoNor.Client.Model;
using TalnoNor.Manager;
using TalnoNor.Controls;

namespace TalnoNor
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region TalnoNorVersion

        /// <summary>
        /// The registered name matches the CLR wrapper below so XAML bindings to TalnoNorVersion
        /// resolve; bindings use GetValue and SetValue directly and bypass the wrapper.
        /// </summary>
        public static readonly DependencyProperty TalnoNorVersionProperty =
            DependencyProperty.Register("TalnoNorVersion", typeof(string), typeof(MainWindow));

        public string TalnoNorVersion
        {
            // The property has no default metadata, so this returns null until the constructor
            // assigns the resource version.
            get { return (string)GetValue(TalnoNorVersionProperty); }
            set { SetValue(TalnoNorVersionProperty, value); }
        }

        #endregion

        #region Private Fields

        #region Common Preferences

        #region Other

        /// <summary>
        /// The path is built from the application base directory rather than the current working
        /// directory, so the config file is found no matter where the process is started from.
        /// </summary>
        private String TalnoNorConfigFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNor_config.xml");

        #endregion

        #endregion

        #region Client Preferences

        #region Other

        /// <summary>
        /// The field starts as a detached RadioButton rather than null, so code reading it before
        /// any power-plan button is checked gets an object, not a null reference.
        /// </summary>
        private RadioButton LastCheckedPowerPlanRadiButton = new RadioButton();

        #endregion

        #endregion

        #region Additional Preferences

        #region Other

        private double TabItemLeftMenuMaxWidth = 0;
        private double TabControlLeftMenuMaxWidth = 0;
        private bool LeftMenuAnimationIsRuning = false;

        #endregion

        #endregion

        #endregion

        #region Public Fields

        /// <summary>
        /// Static, so the loaded configuration is shared by every MainWindow instance and reachable
        /// without a window reference.
        /// </summary>
        public static TalnoNor.Model.AppConfig.TalnoNorConfig TalnoNorConfig { get; set; }
        public QueueProcesses QueueOfProcesses { get; set; }
        public ObservableCollection<TalnoNor.Client.Model.ClientInfo> ClientInfoList_WOT { get; set; }
        public ObservableCollection<TalnoNor.Client.Model.ClientInfo> ClientInfoList_WOWS { get; set; }
        public ObservableCollection<TalnoNor.Client.Model.ClientInfo> ClientInfoList_WOWP { get; set; }
        public ObservableCollection<TalnoNor.Client.Model.ClientInfo> ClientInfoList_TWA { get; set; }
        public ObservableCollection<TalnoNor.Client.Model.ClientInfo> ClientInfoList_CLBR { get; set; }
        public ObservableCollection<TalnoNor.Client.Model.ClientInfo> ClientInfoList_WOTBlitz { get; set; }
        public ObservableCollection<TalnoNor.Client.Model.ClientInfo> ClientInfoList_NET { get; set; }
        public ObservableCollection<TalnoNor.Client.Model.ClientInfo> ClientInfoList_REP { get; set; }
        public TalnoNor.Model.SystemConfig.SystemInfo SystemInfoPC { get; set; }

        public TalnoNor.Model.CscNews News_PC { get; set; }
        #endregion

        #region Crash dumps
        private Boolean? DumpWoTIsEnabled = false, DumpWowsIsEnabled = false;
        #endregion

        #region Window resize

        private Boolean? _adjustingHeight;

        #endregion

        public MainWindow()
        {
            InitializeComponent();
            GetConfigAndUsefulLinks();
            // Set through the dependency property so that any XAML binding to TalnoNorVersion
            // shows the resource version.
            TalnoNorVersion = TalnoNor.Properties.Resources.Version;
            try
            {
                // Any exception from the firewall authorization is caught and ignored, so a
                // failure here does not stop the window from being created.
                SystemDiagnostic.AuthorizeApplication("WG Check Tool", Assembly.GetExecutingAssembly().Location, NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_ALL, NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_ANY);
            }
            catch (Exception)
            {
            }

            // Raising both the worker and I/O completion minimums to 200 lets the thread pool
            // start that many threads on demand instead of adding them gradually under load.
            ThreadPool.SetMinThreads(200, 200);

            // Lifts the per-host cap on simultaneous ServicePoint-managed HTTP connections, which
            // otherwise limits how many requests to one server run in parallel.
            ServicePointManager.DefaultConnectionLimit = 1000;

            // Logging is given the same ModalDialog that QueueProcesses receives below, so both
            // report through one dialog host.
            Manager.Logging.Dialog = this.ModalDialog;
            Manager.Logging.GridWithDialogs = this.GridWithlDialogs;
            Manager.Logging.InitializationPercentOfProcess();
            // Subscribed in the constructor because SourceInitialized fires once the native window
            // handle exists, which is after construction but before Loaded.
            this.SourceInitialized += Window_SourceInitialized;

            SystemInfoPC = new TalnoNor.Model.SystemConfig.SystemInfo();

            #region Hide settings toggles
            // Collapsed rather than Hidden, so these toggles take no layout space at all.
            TogleButtonSettings_PC.Visibility = System.Windows.Visibility.Collapsed;
            TogleButtonSettings_WOWP.Visibility = System.Windows.Visibility.Collapsed;
            TogleButtonSettings_TWA.Visibility = System.Windows.Visibility.Collapsed;
            TogleButtonSettings_CLBR.Visibility = System.Windows.Visibility.Collapsed;
            TogleButtonSettings_WOTBlitz.Visibility = System.Windows.Visibility.Collapsed;
            TogleButtonSettings_NET.Visibility = System.Windows.Visibility.Collapsed;
            TogleButtonSettings_REP.Visibility = System.Windows.Visibility.Collapsed;
            #endregion

            #region Hide Trees of Damage files
            // These tree items start collapsed, taking no space in the tree until code elsewhere
            // makes them visible.
            TreeViewItemDamageLoncherFiles.Visibility = System.Windows.Visibility.Collapsed;
            TreeViewItemDamageLocalFiles.Visibility = System.Windows.Visibility.Collapsed;
            TreeViewItemDamageClientFiles.Visibility = System.Windows.Visibility.Collapsed;
            TreeViewItemModsFiles.Visibility = System.Windows.Visibility.Collapsed;
            TreeViewItemExtraneousFiles.Visibility = System.Windows.Visibility.Collapsed;
            #endregion

            // Created after the dialog is wired into Logging, using the same ModalDialog instance.
            QueueOfProcesses = new QueueProcesses(this.ModalDialog);

            #region ClientInfoList Initialization

            // Every product gets its own empty collection; ObservableCollection raises change
            // notifications, so controls bound to them refresh when items are later added.
            ClientInfoList_WOT = new ObservableCollection<Client.Model.ClientInfo>();
            ClientInfoList_WOWS = new ObservableCollection<Client.Model.ClientInfo>();
            ClientInfoList_WOWP = new ObservableCollection<Client.Model.ClientInfo>();
            ClientInfoList_TWA = new ObservableCollection<Client.Model.ClientInfo>();
            ClientInfoList_CLBR = new ObservableCollection<Client.Model.ClientInfo>();
            ClientInfoList_WOTBlitz = new ObservableCollection<Client.Model.ClientInfo>();
            ClientInfoList_NET = new ObservableCollection<Client.Model.ClientInfo>();
            ClientInfoList_REP = new ObservableCollection<Client.Model.ClientInfo>();
            ClientInfoList_NET.Clear();
            ClientInfoList_REP.Clear();

            foreach (var item in ClientInfoList_WOT)
            {
                ClientInfoList_NET.Add(item);
                ClientInfoList_REP.Add(item);
            }
            foreach (var item in ClientInfoList_WOWS)
            {
                ClientInfoList_NET.Add(item);
                ClientInfoList_REP.Add(item);
            }
            foreach (var item in ClientInfoList_WOWP)
            {
                ClientInfoList_NET.Add(item);
                ClientInfoList_REP.Add(item);
            }

            #endregion

            // Selects the first entry of each list box, so one item is already selected when the
            // window appears.
            ListBoxClientInfo_NET.SelectedIndex = 0;
            ListBoxClientInfo_REP.SelectedIndex = 0;
        }

        /// <summary>
        /// Выполняющийся скрипт после создания и отображения окна.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            FindClients();
            // GetPCConfig and GetNews run on pool threads, so this handler returns without waiting
            // for the PC configuration or the news; FindClients before them runs synchronously on
            // the UI thread.
            new TaskFactory().StartNew(r => {
                // Because this runs on a pool thread, WPF elements may be touched from inside it
                // only through the window's Dispatcher.
                GetPCConfig();
            }, CancellationToken.None);
            new TaskFactory().StartNew(r => {
                GetNews();
            }, CancellationToken.None);
        }

        /// <summary>
        /// Выполняющийся скрипт после того как окно становится видимым.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // Runs after the first render, so the window is already visible while the power scheme
            // is checked.
            CheckPowerScheme();
        }
    }
}
