/*
 * Checks an installed game client against reference file lists fetched as XML.
 * DownloadEtalonClientDataSteam reads a restricted-path list, the reference locale list and the
 * reference client CheckList.xml, filters them by AppType and sets MD5 as the hash method.
 * HashLocalClientData then walks the client folder and hashes each file that is not restricted.
 * CheckClientEtalonFilesForClientEVRETIA compares the two sets by relative path and hash, and
 * appends missing and modified paths to LogFile. The methods share state through the _etalon*,
 * _restrictFiles, _clientFileInfos and _hashMetod fields, so they must run in that order, and each
 * returns false on cancellation or when it reports a fatal failure through SetThreadInterrupted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Serialization;
using TalnoNor;
using TalnoNor.Client.Model;
using TalnoNor.Localization;
using TalnoNor.Manager;
using TalnoNor.Model;
using TalnoNor.Model.Client;
using WGUpdateServiceApi.model;
using WGDevTools.model;

namespace TalnoNor.Client.Model {
    public partial class ClientInfo : ViewModelNotify, ICloneable {
        /// <summary>
        /// Loads the reference lists for the current client and returns true once _etalonFileInfos
        /// is ready. False means the run was cancelled, the client type is unsupported, or building
        /// a link or reading a list failed; in the last two cases the check has also been marked
        /// interrupted.
        /// </summary>
        private bool DownloadEtalonClientDataSteam(CancellationToken cancelToken) {
            if (cancelToken.IsCancellationRequested)
                return false;

            try {
                switch (ClientType) {
                    case ClientType.WorldOfTanks:
                    case ClientType.WorldOfWarships:
                    case ClientType.WorldOfWarplanes:
                    case ClientType.Wotblitz:
                        // The restricted list is optional. Any failure while reading it leaves an
                        // empty list, so nothing is excluded by it, and the download carries on.
                        try {
                            string restrictFilesLink = string.Format(RestrictFilesLinkFormatString, ClientType);
                            using (XmlReader reader = XmlReader.Create(restrictFilesLink)) {
                                XmlSerializer serializer = new XmlSerializer(typeof(List<string>));
                                // Each entry is a path fragment, and a path counts as restricted
                                // when it contains an entry anywhere. For example, an entry
                                // "replays" drops "replays\last.wotreplay".
                                _restrictFiles = (List<string>)serializer.Deserialize(reader);
                            }
                            Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Rescript_Files_Loaded"), _restrictFiles.Count, ClientType));
                        } catch (Exception ex) {
                            _restrictFiles = new List<string>();
                            Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Error_Occured_Rescript_Files_Loaded"), ClientType) + ex.Message);
                        }

                        // These lists are recreated on every download, so nothing from an earlier
                        // check carries over. The locale list is read for the reference locale
                        // version, with restricted paths dropped; a Steam client has no launcher
                        // list. The exclusion filters below match their paths exactly, ignoring case.
                        string localeLink = string.Format(LocaleEtalonLinkFormatString, ClientType, ClientRegion, ClientLang, _etalonLocalizationInfo.VersionTo, ClientLang + ".xml");
                        using (XmlReader localeReader = XmlReader.Create(localeLink)) {
                            // Restricted entries are matched here as substrings of the path, with
                            // both sides lowercased.
                            _etalonLocalesFileInfos = ((List<ClientFileInfo>)new XmlSerializer(typeof(List<ClientFileInfo>)).Deserialize(localeReader)).Where(item => _restrictFiles.FirstOrDefault(locItem => item.FilePath.ToLower().Contains(locItem.ToLower())) == null).ToList();
                        }
                        // The logged count is taken after the restricted paths were removed.
                        Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Locale_Files_Loaded"), _etalonLocalesFileInfos.Count, ClientLang));

                        _etalonLauncherFileInfos = new List<ClientFileInfo>();

                        // The main list is read for the reference client version
                        // (_etalonClientInfo.VersionTo), not the locale version. It is kept
                        // unfiltered in _etalonFileInfosWithoutFilter because the locale check for
                        // ST-region tanks clients looks paths up in it.
                        string link = string.Format(ClientEtalonLinkFormatString, ClientType, ClientRegion, _etalonClientInfo.VersionTo, "CheckList.xml");
                        using (XmlReader xmlReader = XmlReader.Create(link)) {
                            XmlSerializer serializer = new XmlSerializer(typeof (List<ClientFileInfo>));
                            _etalonFileInfosWithoutFilter = (List<ClientFileInfo>) serializer.Deserialize(xmlReader);
                        }

                        // AppType is compared case-sensitively, and null or any value other than
                        // "sd" or "sandbox" takes the last branch. Every branch removes the locale
                        // paths, so each locale file is compared only in the locale loop of the
                        // check.
                        if (AppType != null && AppType.Equals("sd")) {
                            // The sd branch also drops HD package files (_hd.pkg and its two part
                            // files), matched anywhere in the lowercased path.
                            _etalonFileInfos = (from item in _etalonFileInfosWithoutFilter
                                let isLocaleFile = _etalonLocalesFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) != null
                                let isLauncherFile = _etalonLauncherFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) != null
                                let isRestrictFile = _restrictFiles.FirstOrDefault(locItem => item.FilePath.ToLower().Contains((locItem.ToLower()))) != null
                                where !isRestrictFile && !isLocaleFile && !isLauncherFile && !item.FilePath.ToLower().Contains(@"_hd.pkg") && !item.FilePath.ToLower().Contains(@"_hd-part1.pkg") && !item.FilePath.ToLower().Contains(@"_hd-part2.pkg")
                                select item).ToList();

                        } else if (AppType != null && AppType.Equals("sandbox")) {
                            // The sandbox branch starts from the same filter as the default
                            // branch.
                            _etalonFileInfos = (from item in _etalonFileInfosWithoutFilter
                                let isLocaleFile = _etalonLocalesFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) != null
                                let isLauncherFile = _etalonLauncherFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) != null
                                let isRestrictFile = _restrictFiles.FirstOrDefault(locItem => item.FilePath.ToLower().Contains((locItem.ToLower()))) != null
                                where !isRestrictFile && !isLocaleFile && !isLauncherFile 
                                select item).ToList();
                            // Sandbox then keeps a .pkg file only if its path contains some
                            // _sandboxFiles entry, ignoring case, while non-.pkg files stay. For
                            // example, with _sandboxFiles holding "gui", "res\packages\gui.pkg"
                            // stays and "res\packages\vehicles.pkg" is removed.
                            _etalonFileInfos.RemoveAll(item => (item.FilePath.ToLower().EndsWith(".pkg")) && _sandboxFiles.FirstOrDefault(locItem => item.FilePath.ToLower().Contains((locItem.ToLower()))) == null);
                        } else {
                            _etalonFileInfos = (from item in _etalonFileInfosWithoutFilter
                                let isLocaleFile = _etalonLocalesFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) != null
                                let isLauncherFile = _etalonLauncherFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) != null
                                let isRestrictFile = _restrictFiles.FirstOrDefault(locItem => item.FilePath.ToLower().Contains((locItem.ToLower()))) != null
                                where !isRestrictFile && !isLocaleFile && !isLauncherFile
                                select item).ToList();
                        }

                        // This count is what the comparison loop will walk; locale files are
                        // counted separately above.
                        Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Loaded_Info_For_Etalon_Client"), this._etalonFileInfos.Count));

                        // Adds this step's share from Logging.ProcessPercent, or 1 when the key is
                        // absent.
                        ViewClientCheckInfo.ProgressValue += Logging.ProcessPercent.ContainsKey("DownloadEtalonClientData") ? Logging.ProcessPercent["DownloadEtalonClientData"] : 1;

                        // Steam lists are compared as MD5 hashes, and HashLocalClientData reads
                        // this field to pick its algorithm.
                        this._hashMetod = HashMetod.MD5;

                        return true;

                    // Arena, Caliber and any other type stop the check as unsupported.
                    case ClientType.Arena:
                    case ClientType.Caliber:
                    default:
                        Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Unsopported_Client"), true);
                        SetThreadInterrupted(LocalizationManager.GetLocalizedString("Message_Unsopported_Client"), CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                        return false;
                }
            } catch (Exception e) {
                // Any exception from building the links or from reading or deserializing the
                // locale or main XML lists ends up here. It is reported under the
                // unsupported-client message with the exception text appended.
                SetThreadInterrupted(LocalizationManager.GetLocalizedString("Message_Unsopported_Client") + ": \n" + e.Message, CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Unsopported_Client") + ": \n" + e.Message, true);
                return false;
            }
        }

        /// <summary>
        /// Hashes each non-restricted file under clientDirectoryPath into _clientFileInfos as a
        /// relative path plus hash. It needs _restrictFiles and _hashMetod from the download step.
        /// Only IOException and UnauthorizedAccessException mark the check interrupted; other
        /// exceptions thrown outside the per-file hashing leave this method.
        /// </summary>
        private bool HashLocalClientData(CancellationToken cancelToken) {
            if (cancelToken.IsCancellationRequested) {
                return false;
            }

            try {
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Checking_Local_Client"), false, ViewClientCheckInfo);
                // Message holds the localization key, while the log line above receives the
                // translated text.
                ViewClientCheckInfo.Message = "Message_Checking_Local_Client";

                var localFiles = new List<string>();

                if (AppType != null && AppType.Equals("sd")) {
                    // Only the file path is lowercased here, and each restricted entry is used as
                    // given. The sd branch also skips the HD package names, and those are matched
                    // case-sensitively.
                    localFiles = Directory.GetFiles(clientDirectoryPath, "*.*", SearchOption.AllDirectories).Where(item => _restrictFiles.FirstOrDefault(locItem => item.ToLower().Contains(locItem)) == null && !item.Contains(@"_hd.pkg") && !item.Contains(@"_hd-part1.pkg") && !item.Contains(@"_hd-part2.pkg")).ToList();
                } else if (AppType != null && (AppType.Equals("sandbox") && ClientType == ClientType.WorldOfTanks)) {
                    // Sandbox tanks clients get the same filter as the default branch; the sandbox
                    // package selection is applied only to the reference list.
                    localFiles = Directory.GetFiles(clientDirectoryPath, "*.*", SearchOption.AllDirectories).Where(item => _restrictFiles.FirstOrDefault(locItem => item.ToLower().Contains(locItem)) == null).ToList();
                } else {
                    localFiles = Directory.GetFiles(clientDirectoryPath, "*.*", SearchOption.AllDirectories).Where(item => _restrictFiles.FirstOrDefault(locItem => item.ToLower().Contains(locItem)) == null).ToList();
                }

                // Rebuilt on each run, so no hashes from an earlier run remain.
                _clientFileInfos = new List<ClientFileInfo>();
                // Cancellation is checked before each file, so a long hashing pass stops between
                // files and leaves _clientFileInfos partial.
                foreach (string file in localFiles) {
                    if (cancelToken.IsCancellationRequested) {
                        return false;
                    }

                    // Turns the full path into the relative form used by the reference lists. For
                    // example, clientDirectoryPath C:\Games\Client and file
                    // C:\Games\Client\res\a.pkg give \res\a.pkg, which becomes res\a.pkg once the
                    // leading backslash is trimmed.
                    string tempName = file.Replace(clientDirectoryPath, "");
                    if (tempName.StartsWith(@"\"))
                    {
                        tempName = tempName.TrimStart('\\');
                    }

                    try {
                        // A file whose hashing throws is logged and left out of _clientFileInfos,
                        // so the comparison reports it as missing if a reference list names it.
                        string hashFile = "unknown";

                        switch (this._hashMetod) {
                            case HashMetod.MD5:
                                hashFile = MD5.GetFilesMd5Hash(file);
                                break;
                            case HashMetod.SHA1:
                                // With SHA1 selected, files whose relative path contains a
                                // launcher-list path are still hashed with MD5. After
                                // DownloadEtalonClientDataSteam, however, the method is MD5, so
                                // the MD5 case is taken.
                                if (this._etalonLauncherFileInfos != null && _etalonLauncherFileInfos.FirstOrDefault(item => tempName.ToLower().Contains(item.FilePath.ToLower())) != null)
                                    hashFile = MD5.GetFilesMd5Hash(file);
                                else
                                    hashFile = MD5.GetFilesSha1Hash(file);
                                break;
                            default:
                                hashFile = MD5.GetFilesMd5Hash(file);
                                break;
                        }

                        _clientFileInfos.Add(new ClientFileInfo() { FilePath = tempName, FileHash = hashFile });

                    } catch (Exception e) {
                        Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_Check_MD5_ForFile"), e.Message));
                    }

                    // Spreads this step's share over the files, or adds nothing when the key is
                    // absent. With no files the loop never runs, so there is never a division by a
                    // zero localFiles.Count.
                    ViewClientCheckInfo.ProgressValue += (Logging.ProcessPercent.ContainsKey("HashLocalClientData") ? Logging.ProcessPercent["HashLocalClientData"] : 0) / localFiles.Count;
                }

                Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Loaded_Info_For_Checking_Client"), _clientFileInfos.Count));

                return true;

            } catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) {
                // Reached when the folder cannot be enumerated, for example when
                // clientDirectoryPath does not exist or access is denied.
                SetThreadInterrupted(LocalizationManager.GetLocalizedString("Message_Fatal_Error_Access_Denied") + ": \n" + e.Message, CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Fatal_Error_Access_Denied") + ":\n" + e.Message, true);
                return false;
            }
        }

        /// <summary>
        /// Compares the reference lists with _clientFileInfos by case-insensitive relative path and
        /// exact hash string, appending each missing or modified path to LogFile. It returns true
        /// whenever the comparison completes, however many mismatches it finds, so the outcome
        /// reaches the user only through LogFile and the log messages.
        /// </summary>
        private bool CheckClientEtalonFilesForClientEVRETIA(CancellationToken cancelToken) {
            if (cancelToken.IsCancellationRequested) {
                return false;
            }

            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Client_Content_Check"), false, ViewClientCheckInfo);
            ViewClientCheckInfo.Message = "Message_Client_Content_Check";
            try {
                int errorCount = 0;
                int errorBinaryCount = 0;
                // Only paths named in a reference list are examined, so extra local files never
                // count as errors.
                foreach (ClientFileInfo etalonFile in _etalonFileInfos) {
                    if (cancelToken.IsCancellationRequested) {
                        return false;
                    }

                    ClientFileInfo localFile = _clientFileInfos.FirstOrDefault(item => etalonFile.FilePath.ToLower().Equals(item.FilePath.ToLower()));
                    if (localFile == null) {
                        LogFile.FileDidntExists += etalonFile.FilePath + Environment.NewLine;
                        if (etalonFile.FilePath.ToLower().EndsWith(".pkg")) {
                            errorBinaryCount++;
                        }
                        errorCount++;
                    } else if (!localFile.FileHash.Equals(etalonFile.FileHash)) {
                        // Hash strings are compared exactly, including letter case, so both sides
                        // must come from the same hash method and text format.
                        LogFile.FileModified += etalonFile.FilePath + Environment.NewLine;
                        if (localFile.FilePath.ToLower().EndsWith(".pkg")) {
                            errorBinaryCount++;
                        }
                        errorCount++;
                    }

                    // The step's share is divided by the item count of both loops, so the main and
                    // locale passes together add about one full share. With both lists empty
                    // neither loop runs and no division happens.
                    ViewClientCheckInfo.ProgressValue += (Logging.ProcessPercent.ContainsKey("CheckClientEtalonFiles") ? Logging.ProcessPercent["CheckClientEtalonFiles"] : 0) / (_etalonFileInfos.Count + _etalonLocalesFileInfos.Count);
                }

                // errorCount covers missing and modified files alike.
                if (errorCount == 0) {
                    Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Client_Full_Match"));
                } else {
                    Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Finded_Modified_Files"));
                }

                // Reset so the locale summary below reflects only locale mismatches.
                errorCount = 0;

                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Client_Locale_Check"), false, ViewClientCheckInfo);
                ViewClientCheckInfo.Message = "Message_Client_Locale_Check";
                foreach (ClientFileInfo etalonLocaleFile in _etalonLocalesFileInfos) {
                    if (cancelToken.IsCancellationRequested) {
                            return false;
                    }

                    // For World of Tanks in region "ST" (compared case-sensitively), a locale file
                    // passes if its hash matches either the locale list or the unfiltered main
                    // list for the same path. For example, with locale hash A and main hash B, a
                    // local A or B passes and anything else is modified; a mismatch also counts as
                    // modified when the path is absent from the main list.
                    if (ClientType == ClientType.WorldOfTanks && ClientRegion.Equals("ST")) {
                        ClientFileInfo localFile = _clientFileInfos.FirstOrDefault(item => etalonLocaleFile.FilePath.ToLower().Equals(item.FilePath.ToLower()));

                        if (localFile == null) {
                            LogFile.FileLocaleDidntExists += etalonLocaleFile.FilePath + Environment.NewLine;
                            errorCount++;
                        } else {
                            if (!localFile.FileHash.Equals(etalonLocaleFile.FileHash)) {
                                ClientFileInfo etalonMainFile = _etalonFileInfosWithoutFilter.FirstOrDefault(item => etalonLocaleFile.FilePath.ToLower().Equals(item.FilePath.ToLower()));

                                if (etalonMainFile == null) {
                                    LogFile.FileLocaleModified += (etalonLocaleFile.FilePath + Environment.NewLine);
                                    errorCount++;
                                } else if (!etalonMainFile.FileHash.Equals(localFile.FileHash)) {
                                    LogFile.FileLocaleModified += (etalonLocaleFile.FilePath + Environment.NewLine);
                                    errorCount++;
                                }
                            }
                        }
                    } else {
                        // Other clients must match the locale list's hash exactly.
                        ClientFileInfo localFile = _clientFileInfos.FirstOrDefault(item => etalonLocaleFile.FilePath.ToLower().Equals(item.FilePath.ToLower()));
                        if (localFile == null) {
                            LogFile.FileLocaleDidntExists += (etalonLocaleFile.FilePath + Environment.NewLine);
                            errorCount++;
                        } else if (!localFile.FileHash.Equals(etalonLocaleFile.FileHash)) {
                            LogFile.FileLocaleModified += (etalonLocaleFile.FilePath + Environment.NewLine);
                            errorCount++;
                        }
                    }

                    ViewClientCheckInfo.ProgressValue += (Logging.ProcessPercent.ContainsKey("CheckClientEtalonFiles") ? Logging.ProcessPercent["CheckClientEtalonFiles"] : 0) / (_etalonFileInfos.Count + _etalonLocalesFileInfos.Count);
                }

                if (errorCount == 0) {
                    Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Client_Locale_Full_Match"));
                }
                else {
                    Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Finded_Modified_Locale_Files"));
                }

                // True here only means the comparison finished, not that the client matched.
                return true;

            }
            catch (Exception e) {
                // This is appended to TalnoNorError.log in the application folder, with a timestamp
                // and stack trace, before the user is notified.
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка во время анализа целостности клиента: {1}", DateTime.Now.ToString(), e.Message + "|" + e.StackTrace) + Environment.NewLine);
                }
                catch (Exception) { }
                // Unlike the other two methods, this one catches every exception type. A failure
                // to write the error log is ignored, so the user is still notified.
                SetThreadInterrupted(LocalizationManager.GetLocalizedString("Message_Fatal_Error_While_Checking_Files") + ":\n" + e.Message, CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Fatal_Error_While_Checking_Files") + ":\n" + e.Message, true, ViewClientCheckInfo);
                return false;
            }
        }
    }
}
