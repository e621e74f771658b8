/*
 * Gathers diagnostic material for one client check and packs it into a zip archive. GetMiniDumps
 * and GetCrashesForDumps read .dmp and .crash files from a given folder into dictionaries keyed by
 * file name. They also store the full sorted file lists in SettingsForClientCheck, which
 * CollectReportsToZip later archives along with screenshots, replays, the last report and
 * engine_config.xml. CheckNetworkReportsInFolder and GetDataAboutPC append network-diagnostic and
 * power-scheme text to the shared LogFile. ClientIsDamaged uses LogFile fields plus the client
 * type and region to decide whether file-check problems count. Each method catches its own
 * exceptions and signals failure through a false return or an empty result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows;
using TalnoNor.Localization;
using TalnoNor.Manager;
using TalnoNor.Model;
using TalnoNor.Model.Client;
using WGDevTools.model;
using WGUpdateServiceApi;

namespace TalnoNor.Client.Model
{
    /// <summary>
    /// Объект для хранения информации по одному клиенту
    /// </summary>
    public partial class ClientInfo : ViewModelNotify, ICloneable    
    {
        /// <summary>
        /// Получения дампов из папки
        /// </summary>
        /// <param name="clientType"></param>
        /// <returns></returns>
        private Dictionary<string, byte[]> GetMiniDumps(ClientType clientType, string directoryPath, bool isClearCrashes)
        {
            // The result is keyed by file name. It comes back empty for WorldOfTanks, Undefined,
            // any other type, a missing folder, or any exception outside the per-file reads.
            Dictionary<string, byte[]> dumps = new Dictionary<string, byte[]>();
            try
            {
                switch (clientType)
                {
                    case ClientType.WorldOfTanks:
                        break;
                    case ClientType.WorldOfWarships:
                        {
                            if (Directory.Exists(directoryPath))
                            {
                                DirectoryInfo directoryInfo = new DirectoryInfo(directoryPath);
                                // Files are sorted newest first by CreationTime. The full list,
                                // with no size or count limit, is kept in
                                // SettingsForClientCheck.DumpFiles, and CollectReportsToZip later
                                // archives that list under crashes/.
                                SettingsForClientCheck.DumpFiles = directoryInfo.GetFiles("*.dmp", SearchOption.TopDirectoryOnly).OrderByDescending(file => file.CreationTime).ToList();
                                // Only files of at most 10,000,000 bytes are read, and only the
                                // first five of those in sorted order. Example: with seven dumps
                                // where the newest is 12 MB, that one is skipped and the next five
                                // are loaded.
                                foreach (var item in SettingsForClientCheck.DumpFiles.Where(item => item.Length <= 10000000).Take(5))
                                {
                                    try
                                    {
                                        // A file that cannot be read is skipped but still uses up
                                        // one of the five places, because Take limits the
                                        // candidates before any read happens.
                                        dumps.Add(item.Name, File.ReadAllBytes(item.FullName));
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                // Clearing deletes every .dmp and .crash file in the folder.
                                // GetCrashesForDumps on the same folder therefore finds .crash
                                // files only if it runs first or this flag is false here.
                                if (isClearCrashes)
                                {
                                    CleanupCrashesAndDumps(directoryPath);
                                }
                            }
                        }
                        break;
                    case ClientType.Undefined:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception) { }
            return dumps;
        }
        /// <summary>
        /// Получение кразхлогов для указаных дампов
        /// </summary>
        /// <param name="clientType"></param>
        /// <param name="dumps">Найденные дампы</param>
        /// <param name="isClearCrashes"></param>
        /// <returns></returns>
        private Dictionary<string, byte[]> GetCrashesForDumps(ClientType clientType, string directoryPath, Dictionary<string, byte[]> dumps, bool isClearCrashes)
        {
            Dictionary<string, byte[]> crashes = new Dictionary<string, byte[]>();
            try
            {
                switch (clientType)
                {
                    case ClientType.WorldOfTanks:
                        break;
                    case ClientType.WorldOfWarships:
                        {
                            if (Directory.Exists(directoryPath))
                            {
                                DirectoryInfo directoryInfo = new DirectoryInfo(directoryPath);
                                // All .crash files are recorded in CrashFiles, newest first,
                                // whether or not they match a dump.
                                SettingsForClientCheck.CrashFiles = directoryInfo.GetFiles("*.crash", SearchOption.TopDirectoryOnly).OrderByDescending(file => file.CreationTime).ToList();
                                foreach (var item in SettingsForClientCheck.CrashFiles)
                                {
                                    try
                                    {
                                        // A crash file is paired with a dump by name. For example,
                                        // game_01.crash is read only when dumps holds the key
                                        // game_01.dmp, so every returned crash has a loaded dump
                                        // with the same base name.
                                        if (File.Exists(item.FullName) && dumps.Keys.Contains(item.Name.Replace(".crash", ".dmp")))
                                        {
                                            crashes.Add(item.Name, File.ReadAllBytes(item.FullName));
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                // This is the same clearing as in GetMiniDumps, done after all
                                // matching crash files are already in memory.
                                if (isClearCrashes)
                                {
                                    CleanupCrashesAndDumps(directoryPath);
                                }
                            }
                        }
                        break;
                    case ClientType.Undefined:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception) { }
            return crashes;
        }
        /// <summary>
        /// Удаление файлов и крашей и дампов
        /// </summary>
        /// <param name="directoryPath"></param>
        private void CleanupCrashesAndDumps(string directoryPath)
        {
            try
            {
                if (Directory.Exists(directoryPath))
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(directoryPath);
                    // Both file lists are taken before any deletion. One try block wraps both
                    // loops, so a file that fails to delete ends the whole cleanup and later files
                    // stay in place.
                    FileInfo[] dumpFiles = directoryInfo.GetFiles("*.dmp", SearchOption.TopDirectoryOnly);
                    FileInfo[] crashFiles = directoryInfo.GetFiles("*.crash", SearchOption.TopDirectoryOnly);
                    foreach (FileInfo item in dumpFiles)
                        item.Delete();
                    foreach (FileInfo item in crashFiles)
                        item.Delete();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns false only on cancellation or an exception. A missing folder or no .evretia files is
        /// logged and still counts as success. Subfolders are searched too.
        /// </summary>
        private bool CheckNetworkReportsInFolder(string path, CancellationToken cancelToken)
        {
            if (cancelToken.IsCancellationRequested) return false;
            try
            {
                Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Searching_Net_Diag_In_Folder"), path));
                if (Directory.Exists(path))
                {
                    // Text from every matching file is concatenated onto LogFile.NetworkDiagLog
                    // with no separator, in the order GetFiles returns the files.
                    string[] netDiagFiles = Directory.GetFiles(path, "*.evretia", SearchOption.AllDirectories);
                    if (netDiagFiles.Length > 0)
                    {
                        foreach (var netDiagFile in netDiagFiles)
                        {
                            if (cancelToken.IsCancellationRequested) return false;
                            LogFile testLog = FileManager.GetDataFromGzipLog(netDiagFile);
                            // Files that yield no LogFile or an empty NetworkDiagLog are passed
                            // over without a log entry. An exception while reading one file stops
                            // the loop and makes the method return false, but text from earlier
                            // files stays appended.
                            if (testLog != null && !string.IsNullOrEmpty(testLog.NetworkDiagLog))
                            {
                                LogFile.NetworkDiagLog += testLog.NetworkDiagLog;
                                FileInfo fileInfo = new FileInfo(netDiagFile);
                                Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Loaded_Info_From_File"), fileInfo.Name));
                            }
                        }
                    }
                    else
                    {
                        Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_NetReports_Not_Found"));
                    }
                }
                else
                {
                    Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Folder_Not_Found"));
                }
                return true;
            }
            catch (Exception e)
            {
                Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Error"), e.Message));
                return false;
            }
        }
        private bool ClientIsDamaged(LogFile logFile)
        {
            try
            {
                // Only these six file-check fields decide whether there is anything to report. If
                // all of them are null or empty, the client counts as intact whatever its type.
                if (string.IsNullOrEmpty(logFile.FileModified) &&
                    string.IsNullOrEmpty(logFile.FileDidntExists) &&
                    string.IsNullOrEmpty(logFile.FileLocaleModified) &&
                    string.IsNullOrEmpty(logFile.FileLocaleDidntExists) &&
                    string.IsNullOrEmpty(logFile.FileLauncherModified) &&
                    string.IsNullOrEmpty(logFile.FileLauncherDidntExists))
                {
                    return false;
                }
                else
                {
                    // Some type and region pairs are never reported as damaged. Example:
                    // WorldOfWarships with region CN and a non-empty FileModified gives false,
                    // while WorldOfTanks with a region other than ST gives true. Region comparison
                    // is exact and case-sensitive. A null ClientRegion throws when one of these
                    // Equals calls is reached, and the catch turns that into false.
                    if (this.ClientType == ClientType.Undefined)
                    {
                        return false;
                    }
                    if (this.ClientType == ClientType.WorldOfTanks && ClientRegion.Equals("ST"))
                    {
                        return false;
                    }
                    if (this.ClientType == ClientType.WorldOfWarships && (ClientRegion.Equals("CN") || ClientRegion.Equals("ST") || ClientRegion.Equals("PT") || ClientRegion.Equals("Steam")))
                    {
                        return false;
                    }
                    if (this.ClientType == ClientType.WorldOfWarplanes && ClientRegion.Equals("Steam"))
                    {
                        return false;
                    }
                    if (this.ClientType == ClientType.Wotblitz)
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        private bool GetDataAboutPC(CancellationToken cancelToken)
        {
            if (cancelToken.IsCancellationRequested) return false;
            try
            {
                // PowerManager's log text is appended on every call. The scheme is stored as JSON
                // only when one was read; a null PowScheme leaves PowerScheme unchanged and still
                // returns true.
                LogFile.TalnoNorLog += PowerManager.LogForPowwerManager;
                if (PowerManager.PowScheme != null)
                {
                    LogFile.PowerScheme = Serialize.SerializeJsonToString(PowerManager.PowScheme);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_GetDataAboutPC") + ex.Message);
                return false;
            }
        }
        private bool CollectReportsToZip(string archivePath, CancellationToken cancelToken)
        {
            if (cancelToken.IsCancellationRequested) return false;
            try
            {
                // Progress is reset to a determinate bar at zero before any file is added.
                ViewClientCheckInfo.ProgressValue = 0;
                ViewClientCheckInfo.ProgressIsIndeterminate = false;
                ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Progress;
                // ZipStorer.Create also receives the token. The three file lists go into
                // screenshots/, replays/ and crashes/ folders, while the last report and
                // engine_config.xml sit at the archive root. Entry names are written as UTF-8.
                using (ZipStorer zipStorer = ZipStorer.Create(archivePath, string.Empty, cancelToken))
                {
                    zipStorer.EncodeUTF8 = true;
                    foreach (var item in SettingsForClientCheck.ScrinsFiles)
                    {
                        // Leaving the loop still disposes the storer through the using block, and the
                        // archive is removed below.
                        if (cancelToken.IsCancellationRequested) break;
                        // Files whose Exists is false are skipped without a log entry.
                        if (item.Exists && !cancelToken.IsCancellationRequested)
                        {
                            Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Archiving_Data"), item.Name), false, ViewClientCheckInfo, false);
                            zipStorer.AddFile(ZipStorer.Compression.Deflate, item.FullName, Path.Combine("screenshots", item.Name), null, ViewClientCheckInfo);
                        }
                    }
                    foreach (var item in SettingsForClientCheck.ReplayFiles)
                    {
                        if (cancelToken.IsCancellationRequested) break;
                        if (item.Exists && !cancelToken.IsCancellationRequested)
                        {
                            Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Archiving_Data"), item.Name), false, ViewClientCheckInfo, false);
                            zipStorer.AddFile(ZipStorer.Compression.Deflate, item.FullName, Path.Combine("replays", item.Name), null, ViewClientCheckInfo);
                        }
                    }
                    // DumpFiles is the unfiltered list stored by GetMiniDumps, so dumps over the
                    // 10,000,000-byte limit or beyond the first five are archived here too.
                    foreach (var item in SettingsForClientCheck.DumpFiles)
                    {
                        if (cancelToken.IsCancellationRequested) break;
                        if (item.Exists && !cancelToken.IsCancellationRequested)
                        {
                            Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Archiving_Data"), item.Name), false, ViewClientCheckInfo, false);
                            zipStorer.AddFile(ZipStorer.Compression.Deflate, item.FullName, Path.Combine("crashes", item.Name), null, ViewClientCheckInfo);
                        }
                    }
                    if (File.Exists(LastCreatedReportPath) && !cancelToken.IsCancellationRequested)
                    {
                        Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Archiving_Data"), Path.GetFileName(LastCreatedReportPath)), false, ViewClientCheckInfo, false);
                        zipStorer.AddFile(ZipStorer.Compression.Deflate, LastCreatedReportPath, Path.GetFileName(LastCreatedReportPath), null, ViewClientCheckInfo);
                    }
                    // engine_config.xml is looked up in the res subfolder of the client directory
                    // and stored at the archive root under its bare name.
                    if (File.Exists(Path.Combine(ClientDirectoryPath, @"res\engine_config.xml")) && !cancelToken.IsCancellationRequested)
                    {
                        Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Archiving_Data"), "engine_config.xml"), false, ViewClientCheckInfo, false);
                        zipStorer.AddFile(ZipStorer.Compression.Deflate, (Path.Combine(ClientDirectoryPath, @"res\engine_config.xml")), "engine_config.xml", null, ViewClientCheckInfo);
                    }
                }
                // The crashes folder under the client directory is emptied only after a finished,
                // uncancelled archive. On cancellation the archive file is removed instead and
                // false is returned.
                if (cancelToken.IsCancellationRequested)
                {
                    if (File.Exists(archivePath)) File.Delete(archivePath);
                    return false;
                }
                else
                {
                    CleanupCrashesAndDumps(Path.Combine(ClientDirectoryPath, @"crashes"));
                }
                return true;
            }
            catch (Exception ex)
            {
                // The partial archive is removed first. A failure to delete it is ignored, so the
                // error below is still reported.
                try
                {
                    if (File.Exists(archivePath)) File.Delete(archivePath);
                }
                catch (Exception) { }
                // Unlike cancellation, an error also cancels the check's TokenSource and marks the
                // check as failed with an orange warning.
                SetThreadInterrupted(LocalizationManager.GetLocalizedString("Message_Error_Archiving_Data") + ex.Message, CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_Archiving_Data") + ex.Message, true);
                return false;
            }
        }
        private bool CleanupCrashes()
        {
            try
            {
                // Both loops share one try, so the first failed delete stops all further deletes;
                // the method returns true in every case.
                foreach (var item in _damps)
                    item.Delete();
                foreach (var item in _crashFiles)
                    item.Delete();
            }
            catch (Exception) { }
            return true;
        }

        private void SetThreadInterrupted(string message, CheckingState checkingState, InfoBlockIcon infoblock)
        {
            // TokenSource is cancelled first so that work observing its token stops; then the
            // state, icon and message are set for the view.
            this.TokenSource.Cancel();
            this.ClientCheckingState = checkingState;
            this.ViewClientCheckInfo.InfoBlock = infoblock;
            this.ViewClientCheckInfo.Message = message;
        }
    }
}
