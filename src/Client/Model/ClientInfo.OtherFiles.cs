/*
 * Finds installed client files that match no reference list and logs them as third-party files.
 * For the client types that keep mod folders, it then locates the versioned res_mods folder, and
 * for WorldOfTanks also the mods folder. Files there that match no reference mod entry are
 * recorded as modifications, and missing folders and readme.txt files are recreated. Folder names
 * come from paths.xml when it names them; otherwise they are derived from ClientLocaleVersion and
 * the newest matching folder by creation time is picked. The method reads lists filled elsewhere
 * in the partial class and fills _otherFileInfos and the LogFile accumulators. It returns false on
 * cancellation or on any exception, which is logged as fatal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Threading;
using System.Windows;
using WGDevTools.model;
using TalnoNor;
using TalnoNor.Manager;
using TalnoNor.Model.Client;
using TalnoNor.Localization;
using TalnoNor.Model;

namespace TalnoNor.Client.Model
{
    public partial class ClientInfo : ViewModelNotify, ICloneable
    {
        /// <summary>
        /// Returns true only when every applicable step finishes. Besides checking, it creates
        /// directories and writes readme files on disk, so it has side effects even when nothing is
        /// reported.
        /// </summary>
        private bool CheckClientOtherFiles(CancellationToken cancelToken)
        {
            // Checked before anything is logged, so a cancelled run leaves no trace of this step
            // in the log or progress.
            if (cancelToken.IsCancellationRequested)
                return false;
            TalnoNor.Manager.Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Client_Other_File_Check"), false, ViewClientCheckInfo);
			// The view receives the resource key, while the log line above receives the localized
			// text for the same key.
			ViewClientCheckInfo.Message = "Message_Client_Other_File_Check";
            try
            {

                // When this flag is false, the file comparison and third-party report are skipped
                // and _otherFileInfos keeps its previous value. The mod folder handling below
                // still runs.
                if (_checkClientIsEnable)
                {
                    // A client file is "other" only when its path matches no entry in any of the
                    // three reference lists. Matching is case-insensitive through ToLower on both
                    // sides. Each test is a linear scan, so cost grows with the client list size
                    // times the reference list sizes.
                    _otherFileInfos = _clientFileInfos.Where(clientItem => _etalonFileInfos.FirstOrDefault(etalonItem => etalonItem.FilePath.ToLower() == clientItem.FilePath.ToLower()) == null &&
                                                                           _etalonLocalesFileInfos.FirstOrDefault(etalonLocaleItem => etalonLocaleItem.FilePath.ToLower() == clientItem.FilePath.ToLower()) == null &&
                                                                           _etalonLauncherFileInfos.FirstOrDefault(etalonLauncherItem => etalonLauncherItem.FilePath.ToLower() == clientItem.FilePath.ToLower()) == null).ToList();
                    // From the other files, any path containing "mods" is dropped, which also
                    // covers res_mods paths. So is any path exactly equal to a reference mod file.
                    // What remains is reported as third-party.
                    List<ClientFileInfo> unspecifiedList = _otherFileInfos.Where(item => !item.FilePath.ToLower().Contains("res_mods") &&
                                                                                         !item.FilePath.ToLower().Contains("mods"))
                                                                                   .Where(item => _allEtalonModsFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) == null)
                    																	   .ToList();
                    foreach (ClientFileInfo item in unspecifiedList)
                    {
                        // Cancellation is polled per item, so a long list can be abandoned part
                        // way with only some paths appended.
                        if (cancelToken.IsCancellationRequested)
                            return false;

                        // Paths are accumulated one per line on the log object rather than logged
                        // individually.
                        LogFile.FoundThirdPartyFile += item.FilePath + Environment.NewLine;
                    }
                }
                // Adds half of this step's progress weight, or 0.5 when the step has no configured
                // weight. The other half is added when the method reaches its end; the client types
                // that return just below take the whole weight here.
                ViewClientCheckInfo.ProgressValue += (TalnoNor.Manager.Logging.ProcessPercent.ContainsKey("CheckClientOtherFiles") ? TalnoNor.Manager.Logging.ProcessPercent["CheckClientOtherFiles"] : 1.0) / (ClientType == ClientType.Arena || ClientType == ClientType.Caliber || ClientType == ClientType.Wotblitz ? 1.0 : 2.0);
				
                // Arena, Caliber and Wotblitz have no mod folder handling; they already received
                // the full progress weight above, so returning here keeps the total consistent.
                if (ClientType == ClientType.Arena)
                    return true;
                if (ClientType == ClientType.Caliber)
                    return true;
                if (ClientType == ClientType.Wotblitz)
                    return true;

                // An empty name means "not yet known"; it is filled from paths.xml first and from
                // the client version second.
                String resModsDirectoryName = String.Empty;
                String modsDirectoryName = String.Empty;
                try
                {
                    // For WorldOfWarships with Updater.Steam, paths.xml and all res_mods paths are
                    // taken from the folder of clientFilePath instead of ClientDirectoryPath.
                    String pathFile = Path.Combine(ClientDirectoryPath, "paths.xml");
                    if (ClientType == ClientType.WorldOfWarships && UpdaterType == Updater.Steam)
                        pathFile = Path.Combine(Path.GetDirectoryName(clientFilePath), "paths.xml");
                    if (File.Exists(pathFile))
                    {
                        XmlDocument pathsXmlDocument = new XmlDocument();
                        // With no resolver, loading fetches no external DTDs or entities
                        // referenced by the file.
                        pathsXmlDocument.XmlResolver = null;
                        pathsXmlDocument.Load(pathFile);
                        // The XPath takes every Path element at any depth under root/Paths, so
                        // several entries may be seen.
                        XmlNodeList pathNodesList = pathsXmlDocument.SelectNodes("//root/Paths//Path");
                        if (pathNodesList != null && pathNodesList.Count > 0)
                        {
                            foreach (XmlNode node in pathNodesList)
                            {
                                // "res_mods" is tested before "mods" because "res_mods" contains
                                // "mods"; reversing the branches would store a res_mods entry as
                                // the mods folder. Example: "./res_mods/1.2.3/" becomes "./1.2.3/"
                                // and then "1.2.3/". If several entries match, the last one wins.
                                if (node.InnerText.Contains("res_mods"))
                                {
                                    resModsDirectoryName = node.InnerText.Replace("res_mods/", String.Empty);
                                    if (resModsDirectoryName.Contains("./"))
                                        resModsDirectoryName = resModsDirectoryName.Replace("./", String.Empty);
                                }
                                else if (node.InnerText.Contains("mods"))
                                {
                                    // Same stripping as above for the mods entry, e.g.
                                    // "./mods/1.2.3/" becomes "1.2.3/".
                                    modsDirectoryName = node.InnerText.Replace("mods/", String.Empty);
                                    if (modsDirectoryName.Contains("./"))
                                        modsDirectoryName = modsDirectoryName.Replace("./", String.Empty);
                                }
                            }
                        }
                    }
                }
                catch (Exception) { }

                // A missing or unreadable paths.xml has had its exception swallowed, leaving the
                // names empty, so this fallback covers both "no entry" and "failed to read".
                if (String.IsNullOrEmpty(resModsDirectoryName))
                {
                    //tanks
                    String[] wotLocaleVersionParts;
                    //planes
                    String[] wowpLocaleVersionParts;
                    //ships
                    String[] wowsLocaleVersionParts;
                    switch (ClientType)
                    {
                        //WOT
                        case ClientType.WorldOfTanks:

                            // WorldOfTanks maps the version's first two parts into a "0.x.y" name.
                            // Example: "9.20.1" gives "0.9.20". Three parts are still required,
                            // and fewer leave the name empty.
                            wotLocaleVersionParts = ClientLocaleVersion.Split('.');
                            if (wotLocaleVersionParts.Length >= 3)
                            {
                                resModsDirectoryName = String.Format("0.{0}.{1}", wotLocaleVersionParts[0], wotLocaleVersionParts[1]);
                                String resModsRootPath = Path.Combine(ClientDirectoryPath, "res_mods");
                                DirectoryInfo resModsRootInfo = new DirectoryInfo(resModsRootPath);
                                if (resModsRootInfo.Exists)
                                {
                                    DirectoryInfo[] versionDirectories = resModsRootInfo.GetDirectories(resModsDirectoryName + "*", SearchOption.TopDirectoryOnly);
                                    DirectoryInfo lastVersionDirectory = versionDirectories.OrderBy(dir => dir.CreationTime).LastOrDefault();
                                    if (lastVersionDirectory != null)
                                        resModsDirectoryName = lastVersionDirectory.Name;
                                }
                            }
                            break;

                        //planes
                        case ClientType.WorldOfWarplanes:

                            wowpLocaleVersionParts = ClientLocaleVersion.Split('.');
                            if (wowpLocaleVersionParts.Length >= 3)
                            {
                                resModsDirectoryName = String.Format("{0}.{1}.{2}", wowpLocaleVersionParts[0], wowpLocaleVersionParts[1], wowpLocaleVersionParts[2]);
                                String resModsRootPath = Path.Combine(ClientDirectoryPath, "res_mods");
                                DirectoryInfo resModsRootInfo = new DirectoryInfo(resModsRootPath);
                                if (resModsRootInfo.Exists)
                                {
                                    DirectoryInfo[] versionDirectories = resModsRootInfo.GetDirectories(resModsDirectoryName + "*", SearchOption.TopDirectoryOnly);
                                    DirectoryInfo lastVersionDirectory = versionDirectories.OrderBy(dir => dir.CreationTime).LastOrDefault();
                                    if (lastVersionDirectory != null)
                                        resModsDirectoryName = lastVersionDirectory.Name;
                                }
                            }                            
                            break;

                        //ships
                        case ClientType.WorldOfWarships:
                            // WorldOfWarships derives the name the same way as the previous case,
                            // searching under ClientDirectoryPath's res_mods even for
                            // Updater.Steam.
                            wowsLocaleVersionParts = ClientLocaleVersion.Split('.');
                            if (wowsLocaleVersionParts.Length >= 3)
                            {
                                resModsDirectoryName = String.Format("{0}.{1}.{2}", wowsLocaleVersionParts[0], wowsLocaleVersionParts[1], wowsLocaleVersionParts[2]);
                                String resModsRootPath = Path.Combine(ClientDirectoryPath, "res_mods");
                                DirectoryInfo resModsRootInfo = new DirectoryInfo(resModsRootPath);
                                if (resModsRootInfo.Exists)
                                {
                                    DirectoryInfo[] versionDirectories = resModsRootInfo.GetDirectories(resModsDirectoryName + "*", SearchOption.TopDirectoryOnly);
                                    DirectoryInfo lastVersionDirectory = versionDirectories.OrderBy(dir => dir.CreationTime).LastOrDefault();
                                    if (lastVersionDirectory != null)
                                        resModsDirectoryName = lastVersionDirectory.Name;
                                }
                            }
                            break;
                    }
                }

                Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_Checking_Mod_Directory"), "res_mods", resModsDirectoryName));
                // If the name is still empty, Path.Combine yields the res_mods root itself, and
                // that folder is what gets checked or created.
                String resModsPath = Path.Combine(ClientDirectoryPath, "res_mods", resModsDirectoryName);
                if (ClientType == ClientType.WorldOfWarships && UpdaterType == Updater.Steam)
                    resModsPath = Path.Combine(Path.GetDirectoryName(clientFilePath), "res_mods", resModsDirectoryName);
                // A missing folder is created and not scanned. Only an existing folder is searched
                // for modification files.
                if (!Directory.Exists(resModsPath))
                {
                    if (ClientType == ClientType.WorldOfWarships && UpdaterType == Updater.Steam)
                        Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_Creating_Mod_Directory"), Path.GetDirectoryName(clientFilePath), "res_mods", resModsDirectoryName));
                    else
                        Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_Creating_Mod_Directory"), ClientDirectoryPath, "res_mods", resModsDirectoryName));
                    Directory.CreateDirectory(resModsPath);
                }
                else
                {
                    // Here the match is a substring test: a file counts as modified unless its
                    // full path contains some reference mod path, or contains "readme.txt". This
                    // is looser than the exact equality used for third-party files.
                    List<String> modifiedFilesFromResMods = Directory.GetFiles(resModsPath, "*.*", SearchOption.AllDirectories).Where(item => !item.ToLower().Contains("readme.txt") &&
																																			   _allEtalonModsFileInfos.FirstOrDefault(locItem => item.ToLower().Contains(locItem.FilePath.ToLower())) == null).ToList();
                    if (modifiedFilesFromResMods.Any())
                    {
                        Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Client_Modified"));
                        foreach (String path in modifiedFilesFromResMods)
                        {
                            if (cancelToken.IsCancellationRequested)
                                return false;

                            // Each modified path is appended on its own line; the "client
                            // modified" message is logged once per folder, not per file.
                            LogFile.FoundModificationFile += path + Environment.NewLine;
                        }
                    }
                }

                // The readme path follows the same Updater.Steam rule as the folder, so it lands
                // inside the folder checked or created just above.
                String resModsReadmePath = Path.Combine(ClientDirectoryPath, "res_mods", resModsDirectoryName, "readme.txt");
                if (ClientType == ClientType.WorldOfWarships && UpdaterType == Updater.Steam)
                    resModsReadmePath = Path.Combine(Path.GetDirectoryName(clientFilePath), "res_mods", resModsDirectoryName, "readme.txt");
                if (!File.Exists(resModsReadmePath))
                {
                    String content = String.Empty;                    
                    // Each client type reaching this point gets fixed English text. A type not
                    // listed here would get an empty readme.
                    switch (ClientType)
                    {
                        case ClientType.WorldOfTanks:                            
                            content = "This folder is used for World of Tanks modifiers (mods).";
                            break;
                        case ClientType.WorldOfWarplanes:
                            content = "This folder is used for World of Warplanes modifiers (mods).";
                            break;
                        case ClientType.WorldOfWarships:
                            content = "Use this directory for custom game mods.";
                            break;
                    }
                    // The "restored" message is logged before writing, and any write failure is
                    // ignored, so the log can claim a restore that did not happen.
                    try
                    {
                        Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_File_Restored"), Path.Combine("res_mods", resModsDirectoryName, "readme.txt")));
                        File.WriteAllText(resModsReadmePath, content, Encoding.UTF8);
                    }
                    catch (Exception) { }
                }

                // Only WorldOfTanks has the separate mods folder and the extra res_mods/configs
                // and res_mods/mods scans.
                if (ClientType == ClientType.WorldOfTanks)
                {
                    if (String.IsNullOrEmpty(modsDirectoryName))
                    {
                        switch (ClientType)
                        {
                            case ClientType.WorldOfTanks:
                                // Same derivation and newest-folder search as for res_mods, but
                                // under the mods root. Example: "9.20.1" again gives "0.9.20".
                                String[] wotLocaleVersionParts = ClientLocaleVersion.Split('.');
                                if (wotLocaleVersionParts.Length >= 3)
                                {
                                    modsDirectoryName = String.Format("0.{0}.{1}", wotLocaleVersionParts[0], wotLocaleVersionParts[1]);
                                    String modsRootPath = Path.Combine(ClientDirectoryPath, "mods");
                                    DirectoryInfo modsRootInfo = new DirectoryInfo(modsRootPath);
                                    if (modsRootInfo.Exists)
                                    {
                                        DirectoryInfo[] versionDirectories = modsRootInfo.GetDirectories(modsDirectoryName + "*", SearchOption.TopDirectoryOnly);
                                        DirectoryInfo lastVersionDirectory = versionDirectories.OrderBy(dir => dir.CreationTime).LastOrDefault();
                                        if (lastVersionDirectory != null)
                                            modsDirectoryName = lastVersionDirectory.Name;
                                    }
                                }
                                break;
                        }
                    }

                    Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_Checking_Mod_Directory"), "mods", modsDirectoryName));
                    // There is no Updater.Steam branch here; the mods folder is always under
                    // ClientDirectoryPath.
                    String modsPath = Path.Combine(ClientDirectoryPath, "mods", modsDirectoryName);
                    if (!Directory.Exists(modsPath))
                    {
                        Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_Creating_Mod_Directory"), ClientDirectoryPath, "mods", modsDirectoryName));
                        Directory.CreateDirectory(modsPath);
                    }
                    else
                    {
                        List<String> modifiedFilesFromMods = Directory.GetFiles(modsPath, "*.*", SearchOption.AllDirectories).Where(item => !item.ToLower().Contains("readme.txt") &&
                                                                                                                                           _allEtalonModsFileInfos.FirstOrDefault(locItem => item.ToLower().Contains(locItem.FilePath.ToLower())) == null).ToList();
                        if (modifiedFilesFromMods.Any())
                        {
                            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Client_Modified"));
                            foreach (String path in modifiedFilesFromMods)
                            {
                                if (cancelToken.IsCancellationRequested)
                                    return false;

                                LogFile.FoundModificationFile += path + Environment.NewLine;
                            }
                        }
                    }

                    // configs and res_mods/mods sit at fixed paths outside the versioned folder.
                    // They are scanned only when present and never created.
                    String configsPath = Path.Combine(ClientDirectoryPath, "res_mods", "configs");
                    if (Directory.Exists(configsPath))
                    {
                        List<String> modifiedFilesFromConfigs = Directory.GetFiles(configsPath, "*.*", SearchOption.AllDirectories).Where(item => !item.ToLower().Contains("readme.txt") &&
                                                                                                                                                  _allEtalonModsFileInfos.FirstOrDefault(locItem => item.ToLower().Contains(locItem.FilePath.ToLower())) == null).ToList();
                        if (modifiedFilesFromConfigs.Any())
                        {
                            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Client_Modified"));
                            foreach (String path in modifiedFilesFromConfigs)
                            {
                                if (cancelToken.IsCancellationRequested)
                                    return false;

                                LogFile.FoundModificationFile += path + Environment.NewLine;
                            }
                        }
                    }

                    String resModsModificationsPath = Path.Combine(ClientDirectoryPath, "res_mods", "mods");
                    if (Directory.Exists(resModsModificationsPath))
                    {

                        List<String> resModsModifiedFiles = Directory.GetFiles(resModsModificationsPath, "*.*", SearchOption.AllDirectories).Where(item => !item.ToLower().Contains("readme.txt") &&
																																						   _allEtalonModsFileInfos.FirstOrDefault(locItem => item.ToLower().Contains(locItem.FilePath.ToLower())) == null).ToList();
                        if (resModsModifiedFiles.Any())
                        {
                            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Client_Modified"));
                            foreach (String path in resModsModifiedFiles)
                            {
                                if (cancelToken.IsCancellationRequested)
                                    return false;

                                LogFile.FoundModificationFile += path + Environment.NewLine;
                            }
                        }
                    }

                    // The mods readme is recreated the same way as the res_mods one, with failures
                    // ignored.
                    String modsReadmePath = Path.Combine(ClientDirectoryPath, "mods", modsDirectoryName, "readme.txt");
                    if (!File.Exists(modsReadmePath))
                    {
                        String content = String.Empty;                        
                        switch (ClientType)
                        {
							case ClientType.WorldOfTanks:                                
                                content = "This folder is used for packaged World of Tanks modifiers (*.wotmods).";
                                break;
                        }
                        try
                        {
                            Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_File_Restored"), Path.Combine("mods", modsDirectoryName, "readme.txt")));
                            File.WriteAllText(modsReadmePath, content, Encoding.UTF8);
                        }
                        catch (Exception) { }
                    }
                }
                // Adds the second half of the step weight. Example: weight 10 adds 5 earlier and 5
                // here; with no entry it adds 0.5 twice. Cancellation or an exception skips this
                // half.
                ViewClientCheckInfo.ProgressValue += (TalnoNor.Manager.Logging.ProcessPercent.ContainsKey("CheckClientOtherFiles") ? TalnoNor.Manager.Logging.ProcessPercent["CheckClientOtherFiles"] : 1.0) / 2.0;
                return true;
            }
            catch (Exception ex)
            {
                // The message is logged with the extra flag set to true, and control falls through
                // to return false.
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Fatal_Error_Occured_While_Checking_Other_Files") + ":\n" + ex.Message, true);
            }
            return false;
        }
    }
}
