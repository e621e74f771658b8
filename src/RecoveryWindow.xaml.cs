/*
 * Repairs a game client by downloading again the files that an earlier check listed in LogFile as
 * missing or modified, and records the outcome in that same LogFile. The constructor matches the
 * six newline-separated path lists against the three reference lists, leaving out lines already
 * marked "||R", and Window_Loaded closes the dialog at once when nothing is left. A click on the
 * run label starts a background loop that deletes each file, downloads it with up to five
 * attempts, marks successful paths with "||R" and collects failures; a second click cancels it.
 * RecoveryClient runs the same loop synchronously and reports to a ClientInfo view instead of the
 * window. Both loops share NextFileIndex and ErrorRecoveryFiles, so a run continues where the
 * previous one stopped, and an uncancelled run ends by creating the res_mods subfolder named in
 * paths.xml and setting LogFile.ClientRecovery. The remaining handlers swap button images on
 * hover, press and enable changes, and let the window be dragged.
 */
using ModsCheck.Manager;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Xml;
using TalnoNor.Client.Model;
using TalnoNor.Localization;
using TalnoNor.Manager;
using TalnoNor.Model.Client;
using WGDevTools.model;

namespace TalnoNor
{
    /// <summary>
    /// Логика взаимодействия для RecoveryWindow.xaml
    /// </summary>
    public partial class RecoveryWindow : Window
    {
        /// <summary>
        /// Built from a raw flag value instead of a named MessageBoxOptions member; both
        /// MessageBox.Show calls in this class pass it as their options argument.
        /// </summary>
        private const System.Windows.Forms.MessageBoxOptions MessageBoxTopMost = (System.Windows.Forms.MessageBoxOptions)0x40000;

        /// <summary>
        /// RecoveryInfoFormat is formatted with the 1-based file number and the total;
        /// DownloadingFileFormat is formatted with the file name.
        /// </summary>
        private string RecoveryInfoFormat = LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Recovery_files_one_of_two");
        private string DownloadingFileFormat = LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Downloading_file");

        /// <summary>
        /// The caller's log object, changed in place. ClientRecovery gets each status ("open",
        /// "runing", "cancel", "recovered", "error"), successful files get "||R" appended in the
        /// path lists, and window messages are appended to TalnoNorLog.
        /// </summary>
        private LogFile LogFile;
        private string LogFilePath;
        /// <summary>
        /// Reference file lists for the client, locale and launcher areas. Each entry supplies the
        /// relative FilePath, the download URL in Http and the Size of one expected file.
        /// </summary>
        private List<ClientFileInfo> ClientEtalonFiles;
        private List<ClientFileInfo> LocaleEtalonFiles;
        private List<ClientFileInfo> LauncherEtalonFiles;

        /// <summary>
        /// Position in AllFilesForRecovery of the next file to process. It is never reset, so the
        /// window's run and RecoveryClient share it, and a later run starts where an earlier one
        /// stopped. Once it reaches the count, a new run downloads nothing and only reports the
        /// outcome.
        /// </summary>
        private int NextFileIndex = 0;
        /// <summary>
        /// Fixed at construction: client entries first, then locale, then launcher, each with
        /// missing-list paths before modified-list paths. A path listed in both the missing and the
        /// modified list of one area appears twice.
        /// </summary>
        private List<ClientFileInfo> AllFilesForRecovery;
        /// <summary>
        /// Files whose download attempts all failed without cancellation. At the end it is compared
        /// with AllFilesForRecovery.Count to choose between full success, partial failure and total
        /// failure.
        /// </summary>
        private List<ClientFileInfo> ErrorRecoveryFiles;
        /// <summary>
        /// Total size of AllFilesForRecovery in mebibytes, shown in the window and written to the
        /// log.
        /// </summary>
        private double FilesSize = 0;

        /// <summary>
        /// Replaced at the start of every window run. It is cancelled by the run label's second
        /// click or by confirming the close button; RecoveryClient does not use it and takes its
        /// own token.
        /// </summary>
        private CancellationTokenSource TokenSource = new CancellationTokenSource();
        private Task RecoveryTask = null;

        /// <summary>
        /// None becomes InProgress on the first click. InProgress becomes Cancelled on the next
        /// click, after which the continuation re-enables the label for a new run. InProgress
        /// becomes Completed when the loop finishes uncancelled, and an exception sets None. Both
        /// the close button and the run label branch on it.
        /// </summary>
        private RecoveryState recoveryState = RecoveryState.None;
        public RecoveryWindow(LogFile logFile, string logFilePath, List<ClientFileInfo> clientEtalonFiles, List<ClientFileInfo> localeEtalonFiles, List<ClientFileInfo> launcherEtalonFiles)
        {
            // Must run first, because the statements below set Content and Text on controls that
            // exist only after the XAML is loaded.
            InitializeComponent();
            // LanguageChanged refreshes only the two format strings used by RecoveryClient. Texts
            // already placed in the window stay in the old language. The handler is removed when
            // the window closes, so the static event does not keep a closed window alive.
            LocalizationManager.LanguageChanged += LocalizationManager_LanguageChanged;
            Closed += (sender, e) => LocalizationManager.LanguageChanged -= LocalizationManager_LanguageChanged;
            LogFile = logFile;
            // The status is set to "open" as soon as the window is built. Window_Loaded replaces
            // it with "error" when there is nothing to recover.
            LogFile.ClientRecovery = "open";
            LogFilePath = logFilePath;
            ClientEtalonFiles = clientEtalonFiles;
            LocaleEtalonFiles = localeEtalonFiles;
            LauncherEtalonFiles = launcherEtalonFiles;
            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Recovery_Damaged_Files"));
            // The recovery list is built once here and never rebuilt, so paths marked "||R" while
            // this window is open stay in it. Only a list built later from this LogFile skips
            // them.
            AllFilesForRecovery = GetFilesForRecoveryWithOutR(LogFile, clientEtalonFiles, localeEtalonFiles, launcherEtalonFiles);
            ErrorRecoveryFiles = new List<ClientFileInfo>();
            // Sizes are summed in bytes and divided twice by 1024. For example, 3,145,728 bytes in
            // total gives 3.0; an empty list gives 0.
            FilesSize = AllFilesForRecovery.Sum(item => item.Size) / 1024.0 / 1024.0;
            // The same formatted size line goes to the log here and to the info text further down.
            Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Size_Damaged_Files"), FilesSize));
            RunRecoveryLabel.Content = LocalizationManager.GetLocalizedString("Message_RunRecoveryLabel_Recovery");
            LabelRecovery.Content = LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Game_Client_Damaged");
            InfotextBlock.Text = LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Game_Client_files_Demaged");
            InfotextBlock.Text += Environment.NewLine + Environment.NewLine;
            InfotextBlock.Text += LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Damaged_files_must_be_recovered");
            InfotextBlock.Text += Environment.NewLine + Environment.NewLine;
            InfotextBlock.Text += LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Files_will_be_downloaded_from");
            InfotextBlock.Text += Environment.NewLine;
            InfotextBlock.Text += LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Damaged_files_will_be_replaced");
            InfotextBlock.Text += Environment.NewLine;
            InfotextBlock.Text += LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Ingame_assets_will_remain_unchanged");
            InfotextBlock.Text += Environment.NewLine + Environment.NewLine;
            InfotextBlock.Text += String.Format(LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Size_Damaged_Files"), FilesSize);
            // Initial prompt; the per-file progress lines of a run overwrite it later.
            LogtextBlock.Text = LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Press_button_RECOVERY");
        }

        /// <summary>
        /// Runs whenever the language changes while the window is open and reloads only the two
        /// fields. RecoveryClient calls made after the change use the new language.
        /// </summary>
        private void LocalizationManager_LanguageChanged(object sender, System.EventArgs e)
        {
            RecoveryInfoFormat = LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Recovery_files_one_of_two");
            DownloadingFileFormat = LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Downloading_file");
        }

        /// <summary>
        /// An empty recovery list ends the dialog as soon as it is shown, with DialogResult false.
        /// In WPF, setting DialogResult works only on a window opened with ShowDialog.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (AllFilesForRecovery.Count == 0)
            {
                LogFile.ClientRecovery = "error";
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Failed_get_list_files_recovery"));
                DialogResult = false;
                Close();
            }
        }

        /// <summary>
        /// Получить список восстановленных файлов
        /// </summary>
        /// <returns></returns>
        private List<string> GetRecoveredFiles(LogFile logFile)
        {
            List<string> filesRecovery = new List<string>();
            try
            {
                if (!String.IsNullOrEmpty(logFile.FileRecovery))
                    filesRecovery = logFile.FileRecovery.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
            catch (Exception ex)
            {
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Error_with_obtaining_list_recovered_files") + ex.Message);
            }
            return filesRecovery;
        }

        /// <summary>
        /// Получить список файлов подлежащих восстановлению
        /// </summary>
        /// <param name="logFile"></param>
        /// <param name="clientEtalonFiles"></param>
        /// <param name="localeEtalonFiles"></param>
        /// <param name="launcherEtalonFiles"></param>
        /// <returns></returns>
        private List<ClientFileInfo> GetFilesForRecovery(LogFile logFile, List<ClientFileInfo> clientEtalonFiles, List<ClientFileInfo> localeEtalonFiles, List<ClientFileInfo> launcherEtalonFiles)
        {
            List<ClientFileInfo> allFilesForRecovery = new List<ClientFileInfo>();
            try
            {
                List<string> filesRecovery = GetRecoveredFiles(logFile);
                List<string> filesClient = new List<string>();
                List<string> filesLocale = new List<string>();
                List<string> filesLauncher = new List<string>();

                // Each path is compared with FileRecovery line by line, whole and case-sensitive;
                // FirstOrDefault returning null means no line matched, so the path is kept.
                if (!String.IsNullOrEmpty(logFile.FileDidntExists))
                    filesClient.AddRange(logFile.FileDidntExists.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                        .Where(item => filesRecovery.FirstOrDefault(recovItem => recovItem.Equals(item)) == null).ToList());
                if (!String.IsNullOrEmpty(logFile.FileModified))
                    filesClient.AddRange(logFile.FileModified.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                        .Where(item => filesRecovery.FirstOrDefault(recovItem => recovItem.Equals(item)) == null).ToList());

                foreach (string item in filesClient)
                {
                    // The first etalon entry with exactly the same FilePath wins. A path absent
                    // from clientEtalonFiles is dropped without a log entry.
                    ClientFileInfo fileInfo = clientEtalonFiles.FirstOrDefault(etalon => etalon.FilePath.Equals(item));
                    if (fileInfo != null)
                        allFilesForRecovery.Add(fileInfo);
                }

                if (!String.IsNullOrEmpty(logFile.FileLocaleDidntExists))
                    filesLocale.AddRange(logFile.FileLocaleDidntExists.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                                                      .Where(item => filesRecovery.FirstOrDefault(recovItem => recovItem.Equals(item)) == null).ToList());
                if (!String.IsNullOrEmpty(logFile.FileLocaleModified))
                    filesLocale.AddRange(logFile.FileLocaleModified.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                                                   .Where(item => filesRecovery.FirstOrDefault(recovItem => recovItem.Equals(item)) == null).ToList());

                foreach (string item in filesLocale)
                {
                    ClientFileInfo fileInfo = localeEtalonFiles.FirstOrDefault(etalon => etalon.FilePath.Equals(item));
                    if (fileInfo != null)
                        allFilesForRecovery.Add(fileInfo);
                }
                if (!String.IsNullOrEmpty(logFile.FileLauncherDidntExists))
                    filesLauncher.AddRange(logFile.FileLauncherDidntExists.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                           .Where(item => filesRecovery.FirstOrDefault(recovItem => recovItem.Equals(item)) == null).ToList());
                if (!String.IsNullOrEmpty(logFile.FileLauncherModified))
                    filesLauncher.AddRange(logFile.FileLauncherModified.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                           .Where(item => filesRecovery.FirstOrDefault(recovItem => recovItem.Equals(item)) == null).ToList());
                foreach (string item in filesLauncher)
                {
                    ClientFileInfo fileInfo = launcherEtalonFiles.FirstOrDefault(etalon => etalon.FilePath.Equals(item));
                    if (fileInfo != null)
                        allFilesForRecovery.Add(fileInfo);
                }
            }
            catch (Exception ex)
            {
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Error_with_obtaining_list_files_to_recovery") + ex.Message);
            }
            return allFilesForRecovery;
        }

        /// <summary>
        /// Получить список файлов подлежащих восстановлению (игнорируем файлы с флагом (||R))
        /// </summary>
        /// <param name="logFile"></param>
        /// <param name="clientEtalonFiles"></param>
        /// <param name="localeEtalonFiles"></param>
        /// <param name="launcherEtalonFiles"></param>
        /// <returns></returns>
        private List<ClientFileInfo> GetFilesForRecoveryWithOutR(LogFile logFile, List<ClientFileInfo> clientEtalonFiles, List<ClientFileInfo> localeEtalonFiles, List<ClientFileInfo> launcherEtalonFiles)
        {
            List<ClientFileInfo> allFilesForRecovery = new List<ClientFileInfo>();
            try
            {
                List<string> filesClient = new List<string>();
                List<string> filesLocale = new List<string>();
                List<string> filesLauncher = new List<string>();

                // Example: given the two lines "a/x.pkg||R" and "a/y.pkg", only "a/y.pkg" goes on
                // to the etalon lookup.
                if (!String.IsNullOrEmpty(logFile.FileDidntExists))
                    filesClient.AddRange(logFile.FileDidntExists.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                        .Where(item => !item.Contains(@"||R")).ToList());

                if (!String.IsNullOrEmpty(logFile.FileModified))
                    filesClient.AddRange(logFile.FileModified.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                        .Where(item => !item.Contains(@"||R")).ToList());

                foreach (string item in filesClient)
                {
                    // item.Equals(...) is an ordinal, case-sensitive comparison. With item on the
                    // left, a null FilePath in an etalon entry simply fails to match.
                    ClientFileInfo fileInfo = clientEtalonFiles.FirstOrDefault(etalon => item.Equals(etalon.FilePath));
                    if (fileInfo != null)
                        allFilesForRecovery.Add(fileInfo);
                }

                if (!String.IsNullOrEmpty(logFile.FileLocaleDidntExists))
                    filesLocale.AddRange(logFile.FileLocaleDidntExists.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                        .Where(item => !item.Contains(@"||R")).ToList());
                if (!String.IsNullOrEmpty(logFile.FileLocaleModified))
                    filesLocale.AddRange(logFile.FileLocaleModified.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                        .Where(item => !item.Contains(@"||R")).ToList());

                foreach (string item in filesLocale)
                {
                    ClientFileInfo fileInfo = localeEtalonFiles.FirstOrDefault(etalon => item.Equals(etalon.FilePath));
                    if (fileInfo != null)
                        allFilesForRecovery.Add(fileInfo);
                }
                if (!String.IsNullOrEmpty(logFile.FileLauncherDidntExists))
                    filesLauncher.AddRange(logFile.FileLauncherDidntExists.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                           .Where(item => !item.Contains(@"||R")).ToList());
                if (!String.IsNullOrEmpty(logFile.FileLauncherModified))
                    filesLauncher.AddRange(logFile.FileLauncherModified.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                                    .Where(item => !item.Contains(@"||R")).ToList());
                foreach (string item in filesLauncher)
                {
                    ClientFileInfo fileInfo = launcherEtalonFiles.FirstOrDefault(etalon => item.Equals(etalon.FilePath));
                    if (fileInfo != null)
                        allFilesForRecovery.Add(fileInfo);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the entries collected before it are returned, so the
                // list may be partial.
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Error_with_obtaining_list_files_to_recovery") + ex.Message);
            }
            return allFilesForRecovery;
        }

        /// <summary>
        /// Пытаемся восстановить папку для модов после переустановки (переименования) игры
        /// </summary>
        /// <param name="logFile"></param>
        private void RecoveryResMods(LogFile logFile)
        {
            string resModsFolder = String.Empty;
            try
            {
                string xmlPath = Path.Combine(logFile.ClientPath, @"paths.xml");
                if (File.Exists(xmlPath))
                {
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.Load(xmlPath);
                    // Selects every Path element at any depth under root/Paths.
                    XmlNodeList xNodeList = xDoc.SelectNodes(@"//root/Paths//Path");
                    if (xNodeList != null && xNodeList.Count > 0)
                    {
                        foreach (XmlNode xNode in xNodeList)
                        {
                            // Each node whose text contains "res_mods" overwrites resModsFolder,
                            // so the last such node decides.
                            if (xNode.InnerText.Contains(@"res_mods"))
                            {
                                // Example: "./res_mods/abc" becomes "./abc" after the first
                                // Replace and "abc" after the second, so the folder
                                // ClientPath\res_mods\abc is ensured.
                                resModsFolder = xNode.InnerText.Replace(@"res_mods/", String.Empty);
                                if (resModsFolder.Contains(@"./"))
                                {
                                    resModsFolder = resModsFolder.Replace(@"./", String.Empty);
                                }
                            }
                        }
                    }
                }

                if (!String.IsNullOrEmpty(resModsFolder))
                {
                    string resModsPath = Path.Combine(logFile.ClientPath, @"res_mods", resModsFolder);
                    if (!Directory.Exists(resModsPath))
                    {
                        Directory.CreateDirectory(resModsPath);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Starts a window drag while the left button is held. DragMove must be called during a
        /// left-button press, which the check ensures.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (e.LeftButton == MouseButtonState.Pressed)
                DragMove();
        }

        /// <summary>
        /// Hover image for the close button. Dispatcher.Invoke called from the UI thread runs the
        /// delegate at once.
        /// </summary>
        private void CloseButton_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (sender is System.Windows.Controls.Image imageButton)
            {
                Dispatcher.Invoke(new MethodInvoker(() =>
                {
                    imageButton.Source = new BitmapImage(new Uri($@"/Resources/btn-popup-close_divide_01_02.png", UriKind.Relative));
                }));
            }
        }

        /// <summary>
        /// Restores the normal close image when the pointer leaves.
        /// </summary>
        private void CloseButton_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (sender is System.Windows.Controls.Image imageButton)
            {
                Dispatcher.Invoke(new MethodInvoker(() =>
                {
                    imageButton.Source = new BitmapImage(new Uri($@"/Resources/btn-popup-close_divide_01_01.png", UriKind.Relative));
                }));
            }
        }

        /// <summary>
        /// While a window run is in progress, the close button asks for confirmation first. After
        /// completion it closes with DialogResult true; otherwise it records "cancel" and closes
        /// with DialogResult false. The pressed image is set before the branch in every case.
        /// </summary>
        private void CloseButtonForRecovery_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            CloseButton.Source = new BitmapImage(new Uri($@"/Resources/btn-popup-close_divide_01_03.png", UriKind.Relative));
            if (recoveryState == RecoveryState.InProgress)
            {
                // Answering No leaves the run going and the window open.
                if (System.Windows.Forms.MessageBox.Show(LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Do_you_want_to_cancel_recovery"), LocalizationManager.GetLocalizedString("Message_Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxTopMost) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The window closes without waiting for the background loop, which stops at
                    // its next token check. recoveryState stays InProgress in this path.
                    TokenSource.Cancel();
                    LogFile.ClientRecovery = "cancel";
                    // These two messages go only to TalnoNorLog, since no TextBlock is passed.
                    LogActionInWindow(LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Files_recovery_was_cancelled"), false, null);
                    LogActionInWindow(LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Recovery_window_was_closed"), false, null);
                    DialogResult = false;
                    Close();
                }
            }
            else if (recoveryState == RecoveryState.Completed)
            {
                DialogResult = true;
                Close();
            }
            else
            {
                // Covers None and Cancelled: nothing is running, so the window just closes as
                // cancelled.
                LogFile.ClientRecovery = "cancel";
                LogActionInWindow(LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Recovery_window_was_closed"), false, null);
                DialogResult = false;
                Close();
            }
        }

        /// <summary>
        /// Hover-out for the big orange buttons. A Label finds its image by name (RunRecoveryLabel
        /// maps to RunRecoveryButton) and changes it only while the label is enabled, so a disabled
        /// button keeps its greyed image. An Image sender is changed unconditionally.
        /// </summary>
        private void ImageButton_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (sender is System.Windows.Controls.Label buttonTitle)
            {
                if (this.FindName(buttonTitle.Name.Replace(@"Label", @"Button")) is Image button && buttonTitle.IsEnabled)
                {
                    button.Source = new BitmapImage(new Uri($@"/Resources/big-orange-button_01.png", UriKind.Relative));
                }
            }
            else if (sender is System.Windows.Controls.Image button)
            {
                button.Source = new BitmapImage(new Uri($@"/Resources/big-orange-button_01.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Hover-in counterpart of ImageButton_MouseLeave, with the same name mapping and the same
        /// enabled check for labels.
        /// </summary>
        private void ImageButton_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (sender is System.Windows.Controls.Label buttonTitle)
            {
                if (this.FindName(buttonTitle.Name.Replace(@"Label", @"Button")) is Image button && buttonTitle.IsEnabled)
                {
                    button.Source = new BitmapImage(new Uri($@"/Resources/big-orange-button_02.png", UriKind.Relative));
                }
            }
            else if (sender is System.Windows.Controls.Image button)
            {
                button.Source = new BitmapImage(new Uri($@"/Resources/big-orange-button_02.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Keeps the label's enabled state, text colour and button image in step with the button's
        /// IsEnabled: image _01 and white when enabled, image _04 and light grey when disabled. It
        /// fires when the cancel branch disables the button and again when the continuation
        /// re-enables it.
        /// </summary>
        private void RunRecoveryButton_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                Dispatcher.Invoke(new MethodInvoker(() => RunRecoveryLabel.IsEnabled = true));
                Dispatcher.Invoke(new MethodInvoker(() => RunRecoveryButton.Source = new BitmapImage(new Uri($@"/Resources/big-orange-button_01.png", UriKind.Relative))));
                Dispatcher.Invoke(new MethodInvoker(() => RunRecoveryLabel.Foreground = Brushes.White));
            }
            else
            {
                Dispatcher.Invoke(new MethodInvoker(() => RunRecoveryLabel.IsEnabled = false));
                Dispatcher.Invoke(new MethodInvoker(() => RunRecoveryButton.Source = new BitmapImage(new Uri($@"/Resources/big-orange-button_04.png", UriKind.Relative))));
                Dispatcher.Invoke(new MethodInvoker(() => RunRecoveryLabel.Foreground = Brushes.LightGray));
            }
        }

        /// <summary>
        /// One handler for the run label's three roles, chosen by recoveryState: start a run (or
        /// restart after a cancel), cancel a running loop, or close after completion.
        /// </summary>
        private void RunRecoveryLabel_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (recoveryState == RecoveryState.None || recoveryState == RecoveryState.Cancelled)
            {
                recoveryState = RecoveryState.InProgress;
                // The formats are read now and captured by the loop, so a language change during
                // the run does not alter its progress lines.
                string recoveryInfoFormat = LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Recovery_files_one_of_two");
                string downloadingFileFormat = LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Downloading_file");
                // A cancelled CancellationTokenSource cannot be reset, so each run gets a fresh
                // one, and the loop holds only this run's token.
                TokenSource = new CancellationTokenSource();
                var cancelToken = TokenSource.Token;
                // The progress bar is reset to its minimum at each start.
                ProcessProgressBarRecovery.Minimum = 0.0;
                ProcessProgressBarRecovery.Value = ProcessProgressBarRecovery.Minimum;
                // During the run the same label reads Cancel; the continuation puts back Recovery
                // or Close.
                RunRecoveryLabel.Content = LocalizationManager.GetLocalizedString("Message_Button_Cancel");
                // Because the lambda takes a parameter, this StartNew overload receives
                // cancelToken as its state object, not as a cancellation token for the task.
                // Cancellation is seen only through the loop's own checks on the captured token.
                RecoveryTask = Task.Factory.StartNew((state) =>
                {
                    // Runs on a thread-pool thread. Text updates go through LogActionInWindow, which
                    // marshals to the TextBlock's dispatcher, and the downloader is handed the
                    // ProgressBar itself.
                    LogActionInWindow(LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Recovery_started"), false, null);
                    LogFile.ClientRecovery = "runing";
                    // Stops after the last file or at the first check after cancellation. Here a
                    // cancel is seen between files and between attempts; the downloader is also
                    // handed the token.
                    while (NextFileIndex < AllFilesForRecovery.Count && !cancelToken.IsCancellationRequested)
                    {
                        ClientFileInfo file = AllFilesForRecovery[NextFileIndex];
                        string filePath = Path.Combine(LogFile.ClientPath, file.FilePath);
                        // Any existing copy is deleted before downloading. If deletion fails, the
                        // error goes to TalnoNorLog and the download is still attempted.
                        if (File.Exists(filePath))
                        {
                            try
                            {
                                File.Delete(filePath);
                            }
                            catch (Exception ex)
                            {
                                LogActionInWindow(String.Format(LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Error_with_deleting_flie"), Path.GetFileName(file.FilePath)) + ex.Message, false, null);
                            }
                        }

                        // Up to five attempts per file; the loop also ends on success or on
                        // cancellation.
                        bool fileCheckStatus = false;
                        int attemptNumber = 0;
                        FileDownloader fileDownloader;
                        do
                        {
                            if (attemptNumber == 0)
                            {
                                // Per-file progress is only shown in the text block and not
                                // appended to TalnoNorLog, because the last argument is false.
                                LogActionInWindow(String.Format(recoveryInfoFormat, NextFileIndex + 1, AllFilesForRecovery.Count) + String.Format(downloadingFileFormat, Path.GetFileName(file.FilePath)), false, LogtextBlock, false);
                            }
                            else
                            {
                                // Waits grow with each retry: 10 s before the second attempt, then
                                // 15, 20 and 25 s, 70 s in all. Cancellation is not checked during
                                // a wait.
                                System.Threading.Thread.Sleep(5000 * (attemptNumber + 1));
                                LogActionInWindow(String.Format(recoveryInfoFormat, NextFileIndex + 1, AllFilesForRecovery.Count) + String.Format(downloadingFileFormat, Path.GetFileName(file.FilePath)) + String.Format(LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Attempt"), attemptNumber + 1), false, LogtextBlock, false);
                            }
                            fileDownloader = new FileDownloader();
                            // A zero-size entry is created as an empty file instead of being
                            // downloaded; this also creates missing folders.
                            if (file.Size == 0)
                                fileCheckStatus = CreateEmptyFile(filePath);
                            else
                                fileCheckStatus = fileDownloader.DownloadFileWithResume(file.Http, filePath, ProcessProgressBarRecovery, cancelToken);

                            attemptNumber++;
                        } while (!fileCheckStatus && attemptNumber < 5 && !cancelToken.IsCancellationRequested);

                        // A success marks the path with "||R" in one LogFile list, chosen by the
                        // folder segment in the URL. GetFilesForRecoveryWithOutR skips marked
                        // lines, so a recovery list built later from this LogFile leaves the file
                        // out.
                        if (fileCheckStatus)
                        {
                            if (file.Http != null && file.Http.Contains(@"/CLIENT/"))
                            {
                                // The missing list is tried before the modified one, and only one
                                // of them is changed. String.Replace edits every occurrence of the
                                // path text in that list; for example, "a/x.pkg" becomes
                                // "a/x.pkg||R".
                                if (LogFile.FileDidntExists != null && LogFile.FileDidntExists.Contains(file.FilePath))
                                    LogFile.FileDidntExists = LogFile.FileDidntExists.Replace(file.FilePath, file.FilePath + "||R");
                                else if (LogFile.FileModified != null && LogFile.FileModified.Contains(file.FilePath))
                                    LogFile.FileModified = LogFile.FileModified.Replace(file.FilePath, file.FilePath + "||R");
                            }
                            else if (file.Http != null && file.Http.Contains(@"/CONTENT/"))
                            {
                                if (LogFile.FileLocaleDidntExists != null && LogFile.FileLocaleDidntExists.Contains(file.FilePath))
                                    LogFile.FileLocaleDidntExists = LogFile.FileLocaleDidntExists.Replace(file.FilePath, file.FilePath + "||R");
                                else if (LogFile.FileLocaleModified != null && LogFile.FileLocaleModified.Contains(file.FilePath))
                                    LogFile.FileLocaleModified = LogFile.FileLocaleModified.Replace(file.FilePath, file.FilePath + "||R");
                            }
                            else if (file.Http != null && file.Http.Contains(@"/LAUNCHER/"))
                            {
                                if (LogFile.FileLauncherDidntExists != null && LogFile.FileLauncherDidntExists.Contains(file.FilePath))
                                    LogFile.FileLauncherDidntExists = LogFile.FileLauncherDidntExists.Replace(file.FilePath, file.FilePath + "||R");
                                else if (LogFile.FileLauncherModified != null && LogFile.FileLauncherModified.Contains(file.FilePath))
                                    LogFile.FileLauncherModified = LogFile.FileLauncherModified.Replace(file.FilePath, file.FilePath + "||R");
                            }
                            else if (file.Http != null)
                            {
                                if (LogFile.FileDidntExists != null && LogFile.FileDidntExists.Contains(file.FilePath))
                                    LogFile.FileDidntExists = LogFile.FileDidntExists.Replace(file.FilePath, file.FilePath + "||R");
                                else if (LogFile.FileModified != null && LogFile.FileModified.Contains(file.FilePath))
                                    LogFile.FileModified = LogFile.FileModified.Replace(file.FilePath, file.FilePath + "||R");
                                else if (LogFile.FileLocaleDidntExists != null && LogFile.FileLocaleDidntExists.Contains(file.FilePath))
                                    LogFile.FileLocaleDidntExists = LogFile.FileLocaleDidntExists.Replace(file.FilePath, file.FilePath + "||R");
                                else if (LogFile.FileLocaleModified != null && LogFile.FileLocaleModified.Contains(file.FilePath))
                                    LogFile.FileLocaleModified = LogFile.FileLocaleModified.Replace(file.FilePath, file.FilePath + "||R");
                                else if (LogFile.FileLauncherDidntExists != null && LogFile.FileLauncherDidntExists.Contains(file.FilePath))
                                    LogFile.FileLauncherDidntExists = LogFile.FileLauncherDidntExists.Replace(file.FilePath, file.FilePath + "||R");
                                else if (LogFile.FileLauncherModified != null && LogFile.FileLauncherModified.Contains(file.FilePath))
                                    LogFile.FileLauncherModified = LogFile.FileLauncherModified.Replace(file.FilePath, file.FilePath + "||R");
                            }
                        }
                        else if (!cancelToken.IsCancellationRequested)
                        {
                            // Every failed file is counted, also one with an empty Error, such as
                            // a zero-size file that could not be created; only a non-empty Error
                            // is logged. A file that fails while cancellation is pending is not
                            // counted.
                            if (!String.IsNullOrEmpty(fileDownloader.Error))
                                Logging.LogAction(LogFile, fileDownloader.Error);
                            ErrorRecoveryFiles.Add(file);
                        }
                        // The index is not advanced on cancellation, so the next run resumes at
                        // the interrupted file and fetches it again from its first attempt.
                        // NextFileIndex and ErrorRecoveryFiles both carry over between runs, so the
                        // final counts cover all runs together.
                        if (!cancelToken.IsCancellationRequested)
                            NextFileIndex++;
                    }
                    // On cancel, the interrupted file's 1-based number is shown, since the index
                    // was not advanced. For example, stopping during the third of ten files
                    // formats 3 and 10 into RecoveryInfoFormat before the stopped text, and the
                    // status becomes "cancel".
                    if (cancelToken.IsCancellationRequested)
                    {
                        LogActionInWindow(String.Format(recoveryInfoFormat, NextFileIndex + 1, AllFilesForRecovery.Count) + LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Stopped"), false, LogtextBlock);
                        LogFile.ClientRecovery = "cancel";
                    }
                    else
                    {
                        // Only an uncancelled run recreates the res_mods folder and reports a
                        // final outcome.
                        RecoveryResMods(LogFile);
                        // The counts span all runs. Example: with 10 files, 0 failed gives
                        // "recovered"; 3 failed gives the some-not-recovered message and "error";
                        // 10 failed gives the none-recovered message and "error".
                        if (ErrorRecoveryFiles.Count == 0)
                        {
                            LogActionInWindow(LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Files_recovered"), false, LogtextBlock);
                            LogFile.ClientRecovery = "recovered";
                        }
                        else if (ErrorRecoveryFiles.Count != AllFilesForRecovery.Count)
                        {
                            LogActionInWindow(LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Some_files_were_not_recovered"), false, LogtextBlock);
                            LogFile.ClientRecovery = "error";
                        }
                        else
                        {
                            LogActionInWindow(LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Files_were_not_recovered"), false, LogtextBlock);
                            LogFile.ClientRecovery = "error";
                        }
                        // Completed makes the continuation label the button Close, and the next
                        // click closes with DialogResult true.
                        recoveryState = RecoveryState.Completed;
                    }
                }, cancelToken).ContinueWith((task) =>
                {
                    // ContinueWith runs whether the task finished, was cancelled or threw. Here
                    // the button and cursor changed by the cancel branch are restored on the UI
                    // thread. A run that threw is logged, ends as "error" and can be started again.
                    if (task.IsFaulted)
                    {
                        // An exception thrown out of the loop returns the state to None, so the
                        // label offers a new start. task.Exception is an AggregateException, and
                        // InnerException holds the exception that was thrown.
                        recoveryState = RecoveryState.None;
                        LogFile.ClientRecovery = "error";
                        LogActionInWindow(LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Files_were_not_recovered") + " " + task.Exception.InnerException.Message, false, LogtextBlock);
                    }
                    // The continuation does not run on the UI thread, so control changes go
                    // through the window's Dispatcher.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        // After a cancel, setting IsEnabled to true fires
                        // RunRecoveryButton_IsEnabledChanged, which restores the label colour and
                        // image. After a normal run the button was never disabled, so nothing
                        // fires.
                        RunRecoveryButton.IsEnabled = true;
                        this.Cursor = null;
                        // InProgress has no case. It remains only when the close button cancelled
                        // the run, and by then the window has been closed.
                        switch (recoveryState)
                        {
                            case RecoveryState.None:
                            case RecoveryState.Cancelled:
                                RunRecoveryLabel.Content = LocalizationManager.GetLocalizedString("Message_RunRecoveryLabel_Recovery");
                                break;
                            case RecoveryState.Completed:
                                RunRecoveryLabel.Content = LocalizationManager.GetLocalizedString("Message_Button_Close");
                                break;
                        }
                    }));
                });
            }
            else if (recoveryState == RecoveryState.InProgress)
            {
                // Second click while running: the button is disabled and the wait cursor shown.
                // The disabled label ignores clicks until the continuation re-enables the button
                // after the loop has exited.
                recoveryState = RecoveryState.Cancelled;
                RunRecoveryButton.IsEnabled = false;
                TokenSource.Cancel();
                this.Cursor = System.Windows.Input.Cursors.Wait;
            }
            else if (recoveryState == RecoveryState.Completed)
            {
                // After completion the label reads Close, and this click ends the dialog with
                // DialogResult true.
                DialogResult = true;
                Close();
            }
        }

        /// <summary>
        /// Режим восстановления - Восстановить
        /// </summary>
        /// <param name="client"></param>
        /// <param name="cancelToken"></param>
        public void RecoveryClient(ClientInfo client, CancellationToken cancelToken)
        {
            // Same download loop as the window's run, but it reports through
            // client.ViewClientCheckInfo and shares NextFileIndex and ErrorRecoveryFiles with that
            // run. An exception ends the run with ClientRecovery "error"; its message is logged and
            // shown in the view with a warning.
            if (cancelToken.IsCancellationRequested)
                return;
            try
            {
                // An empty list is reported as a warning in the view and recorded as "error";
                // unlike Window_Loaded, nothing is closed.
                if (AllFilesForRecovery.Count == 0)
                {
                    LogFile.ClientRecovery = "error";
                    Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Failed_get_list_files_recovery"));
                    client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.WarningOrange;
                    client.ViewClientCheckInfo.Message = LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Failed_get_list_files_recovery") + System.Environment.NewLine;
                    client.ViewClientCheckInfo.Message += LocalizationManager.GetLocalizedString("Message_CheckingState_Completed");
                    return;
                }
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Recovery_started"));
                // Resets the view's progress before the loop; the downloader receives the view
                // object as its progress target.
                client.ViewClientCheckInfo.ProgressValue = 0.0;
                client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Progress;
                client.ClientCheckingState = CheckingState.InProgressClientRepair;
                LogFile.ClientRecovery = "runing";
                // Same per-file steps as the window loop: delete, up to five attempts with growing
                // waits, "||R" marking on success, and failure counting only without cancellation.
                while (NextFileIndex < AllFilesForRecovery.Count && !cancelToken.IsCancellationRequested)
                {
                    ClientFileInfo file = AllFilesForRecovery[NextFileIndex];
                    string filePath = Path.Combine(LogFile.ClientPath, file.FilePath);
                    if (File.Exists(filePath))
                    {
                        try
                        {
                            File.Delete(filePath);
                        }
                        catch (Exception ex)
                        {
                            Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Error_with_deleting_flie"), Path.GetFileName(file.FilePath)) + ex.Message);
                        }
                    }

                    bool fileCheckStatus = false;
                    int attemptNumber = 0;
                    FileDownloader fileDownloader;
                    do
                    {
                        if (attemptNumber == 0)
                        {
                            // Uses the fields kept current by LocalizationManager_LanguageChanged,
                            // so a language switch during the run changes the lines that follow
                            // it.
                            Logging.LogAction(LogFile, String.Format(RecoveryInfoFormat, NextFileIndex + 1, AllFilesForRecovery.Count) + String.Format(DownloadingFileFormat, Path.GetFileName(file.FilePath)), false, client.ViewClientCheckInfo, false);
                        }
                            else
                        {
                            // Same 10, 15, 20 and 25 s waits as the window loop; the calling
                            // thread sleeps through them.
                            System.Threading.Thread.Sleep(5000 * (attemptNumber + 1));
                            Logging.LogAction(LogFile, String.Format(RecoveryInfoFormat, NextFileIndex + 1, AllFilesForRecovery.Count) + String.Format(DownloadingFileFormat, Path.GetFileName(file.FilePath)) + String.Format(LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Attempt"), attemptNumber + 1), false, client.ViewClientCheckInfo, false);
                        }
                        fileDownloader = new FileDownloader();
                        if (file.Size == 0)
                            fileCheckStatus = CreateEmptyFile(filePath);
                        else
                            fileCheckStatus = fileDownloader.DownloadFileWithResume(file.Http, filePath, client.ViewClientCheckInfo, cancelToken);

                        attemptNumber++;
                    } while (!fileCheckStatus && attemptNumber < 5 && !cancelToken.IsCancellationRequested);

                    // Marking follows the same URL-segment rules as the window loop, including the
                    // search of all six lists for other URLs.
                    if (fileCheckStatus)
                    {
                        if (file.Http != null && file.Http.Contains(@"/CLIENT/"))
                        {
                            if (LogFile.FileDidntExists != null && LogFile.FileDidntExists.Contains(file.FilePath))
                                LogFile.FileDidntExists = LogFile.FileDidntExists.Replace(file.FilePath, file.FilePath + "||R");
                            else if (LogFile.FileModified != null && LogFile.FileModified.Contains(file.FilePath))
                                LogFile.FileModified = LogFile.FileModified.Replace(file.FilePath, file.FilePath + "||R");
                        }
                        else if (file.Http != null && file.Http.Contains(@"/CONTENT/"))
                        {
                            if (LogFile.FileLocaleDidntExists != null && LogFile.FileLocaleDidntExists.Contains(file.FilePath))
                                LogFile.FileLocaleDidntExists = LogFile.FileLocaleDidntExists.Replace(file.FilePath, file.FilePath + "||R");
                            else if (LogFile.FileLocaleModified != null && LogFile.FileLocaleModified.Contains(file.FilePath))
                                LogFile.FileLocaleModified = LogFile.FileLocaleModified.Replace(file.FilePath, file.FilePath + "||R");
                        }
                        else if (file.Http != null && file.Http.Contains(@"/LAUNCHER/"))
                        {
                            if (LogFile.FileLauncherDidntExists != null && LogFile.FileLauncherDidntExists.Contains(file.FilePath))
                                LogFile.FileLauncherDidntExists = LogFile.FileLauncherDidntExists.Replace(file.FilePath, file.FilePath + "||R");
                            else if (LogFile.FileLauncherModified != null && LogFile.FileLauncherModified.Contains(file.FilePath))
                                LogFile.FileLauncherModified = LogFile.FileLauncherModified.Replace(file.FilePath, file.FilePath + "||R");
                        }
                        else if (file.Http != null)
                        {
                            if (LogFile.FileDidntExists != null && LogFile.FileDidntExists.Contains(file.FilePath))
                                LogFile.FileDidntExists = LogFile.FileDidntExists.Replace(file.FilePath, file.FilePath + "||R");
                            else if (LogFile.FileModified != null && LogFile.FileModified.Contains(file.FilePath))
                                LogFile.FileModified = LogFile.FileModified.Replace(file.FilePath, file.FilePath + "||R");
                            else if (LogFile.FileLocaleDidntExists != null && LogFile.FileLocaleDidntExists.Contains(file.FilePath))
                                LogFile.FileLocaleDidntExists = LogFile.FileLocaleDidntExists.Replace(file.FilePath, file.FilePath + "||R");
                            else if (LogFile.FileLocaleModified != null && LogFile.FileLocaleModified.Contains(file.FilePath))
                                LogFile.FileLocaleModified = LogFile.FileLocaleModified.Replace(file.FilePath, file.FilePath + "||R");
                            else if (LogFile.FileLauncherDidntExists != null && LogFile.FileLauncherDidntExists.Contains(file.FilePath))
                                LogFile.FileLauncherDidntExists = LogFile.FileLauncherDidntExists.Replace(file.FilePath, file.FilePath + "||R");
                            else if (LogFile.FileLauncherModified != null && LogFile.FileLauncherModified.Contains(file.FilePath))
                                LogFile.FileLauncherModified = LogFile.FileLauncherModified.Replace(file.FilePath, file.FilePath + "||R");
                        }
                    }
                    else if (!cancelToken.IsCancellationRequested)
                    {
                        if (!String.IsNullOrEmpty(fileDownloader.Error))
                            Logging.LogAction(LogFile, fileDownloader.Error);
                        ErrorRecoveryFiles.Add(file);
                    }
                    if (!cancelToken.IsCancellationRequested)
                        NextFileIndex++;
                }
                // On cancel only the status is recorded; this method writes no final message to
                // the view.
                if (cancelToken.IsCancellationRequested)
                {
                    LogFile.ClientRecovery = "cancel";
                }
                else
                {
                    RecoveryResMods(LogFile);
                    // Each outcome sets the view icon and a two-line message: the result text,
                    // then the completed text.
                    if (ErrorRecoveryFiles.Count == 0)
                    {
                        Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Files_recovered"));
                        LogFile.ClientRecovery = "recovered";
                        client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Acept;
                        client.ViewClientCheckInfo.Message = LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Files_recovered") + System.Environment.NewLine;
                        client.ViewClientCheckInfo.Message += LocalizationManager.GetLocalizedString("Message_CheckingState_Completed");
                    }
                    else if (ErrorRecoveryFiles.Count != AllFilesForRecovery.Count)
                    {
                        Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Some_files_were_not_recovered"));
                        LogFile.ClientRecovery = "error";
                        client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.WarningOrange;
                        client.ViewClientCheckInfo.Message = LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Some_files_were_not_recovered") + System.Environment.NewLine;
                        client.ViewClientCheckInfo.Message += LocalizationManager.GetLocalizedString("Message_CheckingState_Completed");
                    }
                    else
                    {
                        Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Files_were_not_recovered"));
                        LogFile.ClientRecovery = "error";
                        client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.WarningOrange;
                        client.ViewClientCheckInfo.Message = LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Files_were_not_recovered") + System.Environment.NewLine;
                        client.ViewClientCheckInfo.Message += LocalizationManager.GetLocalizedString("Message_CheckingState_Completed");
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch covers the whole run, including the empty-list path. NextFileIndex
                // keeps its value, so a later call continues from the file that was being
                // processed.
                LogFile.ClientRecovery = "error";
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_RecoveryWindow_Files_were_not_recovered") + " " + ex.Message, false, client.ViewClientCheckInfo);
                client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.WarningOrange;
            }
        }

        /// <summary>
        /// Creates a zero-length file, making its folder first. It returns false on any exception;
        /// the caller treats that as a failed attempt and retries it like a download.
        /// </summary>
        private bool CreateEmptyFile(string filePath)
        {
            try
            {
                string directory = Path.GetDirectoryName(filePath);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                // File.Create truncates an existing file and returns an open stream, which is
                // disposed at once so the file is not left open.
                File.Create(filePath).Dispose();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes one message to up to three places: TalnoNorLog (unless writeToTalnonorLog is
        /// false), a warning MessageBox when showMessageBox is true, and the given TextBlock
        /// through its own dispatcher, so text updates can come from the background loop.
        /// </summary>
        private void LogActionInWindow(string actionString, bool showMessageBox, TextBlock textBlock, bool writeToTalnonorLog = true)
        {
            if (writeToTalnonorLog)
            {
                // Text containing "[" is written as is; other text is prefixed with the current
                // UTC time. Line feeds become spaces so each call adds one line to TalnoNorLog.
                StringBuilder sb = new StringBuilder();
                // Example: "Recovery started" is stored as the current UTC time in the culture's
                // default format, then ": Recovery started" and a line break.
                sb.AppendLine(((actionString.Contains("[")) ? actionString : $"{DateTime.Now.ToUniversalTime()}: {actionString}").Replace(Environment.NewLine, " ").Replace("\n", " "));
                LogFile.TalnoNorLog += sb.ToString();
            }

            // For display, text wrapped in brackets loses them, e.g. "[Stopped]" becomes
            // "Stopped".
            if (actionString.StartsWith("[") && actionString.EndsWith("]"))
            {
                actionString = actionString.Remove(0, 1);
                actionString = actionString.Remove(actionString.Length - 1, 1);
            }

            if (showMessageBox)
            {
                System.Windows.Forms.MessageBox.Show(actionString, LocalizationManager.GetLocalizedString("Message_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }
            if (textBlock != null)
            {
                // Invoke waits until the UI thread has set the text; when called from the UI
                // thread it runs at once.
                textBlock.Dispatcher.Invoke(new MethodInvoker(() => textBlock.Text = actionString));
            }
            // Every call ends with a 1 ms sleep of the calling thread, including the UI thread
            // when the call comes from there.
            System.Threading.Thread.Sleep(1);
        }
    }
}
