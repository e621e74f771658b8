/*
 * Checks an installed game client against reference file lists, as part of the partial ClientInfo
 * class. CheckClientEtalonFiles matches the client's scanned files against the main, locale and
 * launcher reference lists by case-insensitive path and then by hash, appends missing or changed
 * paths to LogFile, and advances the progress held in ViewClientCheckInfo. CheckModsFiles
 * downloads an XML list of supported mods, loads each mod's file list, reports for each mod
 * whether it is installed and intact, and gathers every mod's reference files in
 * _allEtalonModsFileInfos. Both methods read _clientFileInfos and the reference lists, so those
 * must be filled first; both return false on cancellation or error and true once every pass has
 * finished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using TalnoNor.Localization;
using TalnoNor.Manager;
using TalnoNor.Model;
using TalnoNor.Model.Client;
using WGDevTools.model;
using System.Collections.Concurrent;
namespace TalnoNor.Client.Model
{
    public partial class ClientInfo : ViewModelNotify, ICloneable
    {
        /// <summary>
        /// Runs three passes in a fixed order (main files, locale files, launcher files); each pass
        /// records mismatches in its own LogFile fields and ends with a full-match or mismatch
        /// summary message. Mismatches never change the return value: true means only that the
        /// check ran to the end.
        /// </summary>
        bool CheckClientEtalonFiles(CancellationToken cancelToken)
        {
            // Cancellation before the first pass returns at once, with no log entry and no
            // progress change.
            if (cancelToken.IsCancellationRequested)
            {
                return false;
            }

            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Client_Content_Check"),
                false, ViewClientCheckInfo);

            // The property is read, changed and assigned back so that its setter runs and the view
            // receives the new message key.
            ViewParam viewParam = ViewClientCheckInfo;
            viewParam.Message = "Message_Client_Content_Check";
            ViewClientCheckInfo = viewParam;
            try
            {
                int missedFilesCount = 0;
                int filesFromPkg = 0;
                foreach (ClientFileInfo etalonFile in _etalonFileInfos)
                {
                    if (cancelToken.IsCancellationRequested)
                    {
                        return false;
                    }
                    // A reference path matches a client path when both are equal after ToLower, so
                    // "Res/A.pkg" matches "res/a.pkg"; each reference file scans the whole client
                    // list.
                    ClientFileInfo file =
                        _clientFileInfos.FirstOrDefault(
                            item => etalonFile.FilePath.ToLower().Equals(item.FilePath.ToLower()));
                    // A reference file with no client counterpart counts as missing; one that is
                    // present but has a different hash counts as modified, and both raise the pass
                    // counter.
                    if (file == null)
                    {
                        LogFile.FileDidntExists += etalonFile.FilePath + Environment.NewLine;
                        if (etalonFile.FilePath.ToLower().EndsWith(".pkg"))
                            filesFromPkg++;
                        missedFilesCount++;
                    }
                    else
                    {
                        if (!file.FileHash.Equals(etalonFile.FileHash))
                        {
                            LogFile.FileModified += etalonFile.FilePath + Environment.NewLine;
                            if (file.FilePath.ToLower().EndsWith(".pkg"))
                                filesFromPkg++;
                            missedFilesCount++;
                        }
                    }

                    // Every main and locale reference file adds the step's share divided by the
                    // combined count of both lists, so the share is spread over those two loops
                    // only. When both lists are empty, neither loop runs and the division is never
                    // reached.
                    viewParam = ViewClientCheckInfo;
                    viewParam.ProgressValue += (Logging.ProcessPercent.ContainsKey("CheckClientEtalonFiles")
                        ? Logging.ProcessPercent["CheckClientEtalonFiles"]
                        : 0) /
                      (_etalonFileInfos.Count + _etalonLocalesFileInfos.Count);
                    ViewClientCheckInfo = viewParam;
                }

                // The counter only tells which summary message to log; the detailed paths are
                // already in LogFile.
                if (missedFilesCount == 0)
                    Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Client_Full_Match"), false, writeToLog: true);
                else
                    Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Finded_Modified_Files"), false, writeToLog: true);

                // The counter is reset so each pass's summary reflects only its own files.
                missedFilesCount = 0;
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Client_Locale_Check"),
                    false, ViewClientCheckInfo);

                viewParam = ViewClientCheckInfo;
                viewParam.Message = "Message_Client_Locale_Check";
                ViewClientCheckInfo = viewParam;
                foreach (ClientFileInfo etalonLocaleFile in _etalonLocalesFileInfos)
                {
                    if (cancelToken.IsCancellationRequested)
                    {
                        return false;
                    }
                    // For World of Tanks in region "ST", a locale file whose hash differs from the
                    // locale reference is still accepted if it matches the same path in the
                    // unfiltered main reference list. Example: the locale reference holds hash A,
                    // the client file has B and the main list has B, so nothing is recorded; if
                    // the main list has C or lacks the path, the file counts as modified.
                    if (ClientType == ClientType.WorldOfTanks && ClientRegion.Equals("ST"))
                    {
                        ClientFileInfo localFile = _clientFileInfos.FirstOrDefault(item => etalonLocaleFile.FilePath.ToLower().Equals(item.FilePath.ToLower()));
                        if (localFile == null)
                        {
                            LogFile.FileLocaleDidntExists += etalonLocaleFile.FilePath + Environment.NewLine;
                            missedFilesCount++;
                        }
                        else if (!localFile.FileHash.Equals(etalonLocaleFile.FileHash))
                        {
                            // The unfiltered main list is used here because _etalonFileInfos may
                            // omit the path that this lookup needs.
                            ClientFileInfo etalonMainFile = _etalonFileInfosWithoutFilter.FirstOrDefault(item => etalonLocaleFile.FilePath.ToLower().Equals(item.FilePath.ToLower()));
                            if (etalonMainFile == null)
                            {
                                LogFile.FileLocaleModified += etalonLocaleFile.FilePath + Environment.NewLine;
                                missedFilesCount++;
                            }
                            else if (!etalonMainFile.FileHash.Equals(localFile.FileHash))
                            {
                                LogFile.FileLocaleModified += etalonLocaleFile.FilePath + Environment.NewLine;
                                missedFilesCount++;
                            }
                        }
                    }
                    else
                    {
                        ClientFileInfo localFile = _clientFileInfos.FirstOrDefault(item => etalonLocaleFile.FilePath.ToLower().Equals(item.FilePath.ToLower()));
                        if (localFile == null)
                        {
                            LogFile.FileLocaleDidntExists += etalonLocaleFile.FilePath + Environment.NewLine;
                            missedFilesCount++;
                        }
                        else if (!localFile.FileHash.Equals(etalonLocaleFile.FileHash))
                        {
                            LogFile.FileLocaleModified += etalonLocaleFile.FilePath + Environment.NewLine;
                            missedFilesCount++;
                        }
                    }
                    // Uses the same share and divisor as the main-file loop, so the two loops
                    // together use up the step's share.
                    viewParam = ViewClientCheckInfo;
                    viewParam.ProgressValue += (Logging.ProcessPercent.ContainsKey("CheckClientEtalonFiles")
                        ? Logging.ProcessPercent["CheckClientEtalonFiles"]
                        : 0) /
                      (_etalonFileInfos.Count + _etalonLocalesFileInfos.Count);
                    ViewClientCheckInfo = viewParam;
                }

                if (missedFilesCount == 0)
                    Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Client_Locale_Full_Match"), false, writeToLog: true);
                else
                    Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Finded_Modified_Locale_Files"), false, writeToLog: true);

                missedFilesCount = 0;
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Client_Launcher_Check"),
                    false, ViewClientCheckInfo);

                viewParam = ViewClientCheckInfo;
                viewParam.Message = "Message_Client_Launcher_Check";
                ViewClientCheckInfo = viewParam;
                // The launcher pass adds no progress, and its files are not part of the divisor
                // above.
                foreach (ClientFileInfo etalonLauncherFile in _etalonLauncherFileInfos)
                {
                    if (cancelToken.IsCancellationRequested)
                    {
                        return false;
                    }
                    ClientFileInfo localFile = _clientFileInfos.FirstOrDefault(item => etalonLauncherFile.FilePath.ToLower().Equals(item.FilePath.ToLower()));
                    if (localFile == null)
                    {
                        LogFile.FileLauncherDidntExists += etalonLauncherFile.FilePath + Environment.NewLine;
                        missedFilesCount++;
                    }
                    else if (!localFile.FileHash.Equals(etalonLauncherFile.FileHash))
                    {
                        LogFile.FileLauncherModified += etalonLauncherFile.FilePath + Environment.NewLine;
                        missedFilesCount++;
                    }
                }
                if (missedFilesCount == 0)
                    Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Client_Launcher_Full_Match"), false, writeToLog: true);
                else
                    Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Finded_Modified_Launcher_Files"), false, writeToLog: true);


                // Reached only after all three passes; cancellation inside any loop returns false
                // before this point.
                return true;
            }
            catch (Exception ex)
            {
                // The error-log write has its own try so that a failure while writing it cannot
                // prevent the interruption below from being reported.
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка во время анализа целостности клиента: {1}" + Environment.NewLine, DateTime.Now.ToString(), ex.Message + "|" + ex.StackTrace));
                }
                catch (Exception) { }

                // Marks the check as stopped with the ExceptionClientCheck state before logging,
                // so the view shows the fatal error as well as the log.
                SetThreadInterrupted(LocalizationManager.GetLocalizedString("Message_Fatal_Error_While_Checking_Files") + ":\n" + ex.Message,
                    CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);

                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Fatal_Error_While_Checking_Files") + ":\n" + ex.Message,
                    true, ViewClientCheckInfo);
                return false;
            }
        }

        /// <summary>
        /// Returns true when the client type has no mod check or when every mod was examined, and
        /// false on cancellation or any download or parse error. Per-mod results go only to the
        /// log.
        /// </summary>
        private bool CheckModsFiles(CancellationToken cancelToken)
        {
            if (cancelToken.IsCancellationRequested)
            {
                return false;
            }
            // The aggregate list is replaced before the early return, so skipped client types
            // leave it empty rather than holding an earlier run's files.
            _allEtalonModsFileInfos = new List<ClientFileInfo>();
            // These client types skip the mod check and count as success without logging or adding
            // progress.
            if (ClientType == ClientType.WorldOfWarplanes || ClientType == ClientType.WorldOfWarships || ClientType == ClientType.Wotblitz || ClientType == ClientType.Arena || ClientType == ClientType.Caliber)
                return true;
            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Mods_File_Check"),
                    false, ViewClientCheckInfo);

            ViewParam viewParam = ViewClientCheckInfo;
            viewParam.Message = "Message_Mods_File_Check";
            ViewClientCheckInfo = viewParam;

            try
            {
                // The mod list address comes from the format string filled with the client type
                // and region, so each type and region pair has its own list.
                string modsListLink = string.Format(ModsLinkFormatString, ClientType, ClientRegion);
                
                
                XmlSerializer formatter = new XmlSerializer(typeof(List<TalnoNor.Model.SupportedMod>));
                List<SupportedMod> supportedMods;
                // XmlReader.Create with a string treats it as a URI, so the list is fetched over
                // the network or read from disk depending on the address.
                using (XmlReader reader = XmlReader.Create(modsListLink))
                {
                    supportedMods = (List<SupportedMod>)formatter.Deserialize(reader);
                }


                foreach (SupportedMod mod in supportedMods)
                {
                    if (cancelToken.IsCancellationRequested)
                    {
                        return false;
                    }

                    using (XmlReader readerMods = XmlReader.Create(mod.ModsLink))
                    {
                        XmlSerializer modsFormatter = new XmlSerializer(typeof(List<ClientFileInfo>));
                        // Each mod's list replaces _etalonModsFileInfos; entries whose lower-cased
                        // path contains any lower-cased restricted fragment are dropped, a
                        // substring test rather than an exact match.
                        _etalonModsFileInfos = ((List<ClientFileInfo>)modsFormatter.Deserialize(readerMods)).Where(item => _restrictFiles.FirstOrDefault(locItem => item.FilePath.ToLower().Contains(locItem.ToLower())) == null).ToList();
                    }
                    
                    if (_etalonModsFileInfos != null)
                    {
                        _allEtalonModsFileInfos.AddRange(_etalonModsFileInfos);
                    }

                    Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_CurentMod_Files_Loaded"),
                        mod.ModsName, _etalonModsFileInfos.Count), false, writeToLog: true);

                    // Keeps the client files whose path exactly matches, ignoring case, a file in
                    // the current mod's reference list.
                    List<ClientFileInfo> localModFiles = _clientFileInfos.FindAll(item => _etalonModsFileInfos.FirstOrDefault(etalonItem => etalonItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) != null);

                    // A mod counts as installed only when at least two of its files are present: a
                    // mod with five listed files of which one is on disk is reported as not found,
                    // and its files are not compared.
                    if (localModFiles.Count >= 2)
                    {
                        Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_CurrentMod_Found"), mod.ModsName), false, writeToLog: true);
                        int currModsFilesModified = 0;
                        int currModsCount = _etalonModsFileInfos.Where(item => (!item.FilePath.ToLower().EndsWith(".url")) && !item.FilePath.ToLower().Contains("main_sound_modes.xml")).ToList().Count;

                        // Files ending in ".url" or containing "main_sound_modes.xml" are left out
                        // of the comparison, although they still count toward the two-file
                        // threshold above.
                        foreach (ClientFileInfo etalonModFile in _etalonModsFileInfos.Where(item => (!item.FilePath.ToLower().EndsWith(".url")) && !item.FilePath.ToLower().Contains("main_sound_modes.xml")))
                        {
                            // The lookup runs against localModFiles, so an absent file is reported
                            // per mod as missing and a hash difference as modified.
                            ClientFileInfo localFile = localModFiles.FirstOrDefault(item => etalonModFile.FilePath.ToLower().Equals(item.FilePath.ToLower()));
                            if (localFile == null)
                            {
                                Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_File_Mods_Didnt_Exists"), mod.ModsName, etalonModFile.FilePath), false, writeToLog: true);
                                currModsFilesModified++;
                            }
                            else if (!localFile.FileHash.Equals(etalonModFile.FileHash))
                            {
                                Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_File_Mods_Modified"), mod.ModsName, etalonModFile.FilePath), false, writeToLog: true);
                                currModsFilesModified++;
                            }
                        }

                        if (currModsFilesModified.Equals(0))
                            Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Mods_Full_Match"), mod.ModsName), false, writeToLog: true);
                        else
                            Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Mods_Files_Modified"), mod.ModsName), false, writeToLog: true);
                    }
                    else
                        Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Mod_Not_Found"), mod.ModsName), false, writeToLog: true);
                }
                // Progress is added once after all mods and falls back to 1 when no share is
                // configured; cancellation or an error inside the loop skips this step.
                viewParam = ViewClientCheckInfo;
                viewParam.ProgressValue += Logging.ProcessPercent.ContainsKey("CheckModsFiles")
                        ? Logging.ProcessPercent["CheckModsFiles"]
                        : 1;
                ViewClientCheckInfo = viewParam;
                return true;
            }
            catch (Exception ex)
            {
                // Unlike the integrity check, a failure here is only logged and does not mark the
                // check as interrupted; _allEtalonModsFileInfos keeps whatever mods were added
                // before the failure.
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Fatal_Error_Occured_While_Checking_Mods_Files")
                    + ":\n" + ex.Message);
                return false;
            }
        }
    }
}
