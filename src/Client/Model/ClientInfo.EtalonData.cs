/*
 * Builds the etalon file lists for a client check and stores them in shared ClientInfo fields
 * instead of returning them. Each method handles three client types and reads, in order, a
 * restricted path list, a sandbox .pkg list (only when AppType is "sandbox" and the client is
 * ClientType.WorldOfTanks), the locale check list and the client check list.
 * DownloadEtalonClientData also reads a launcher check list. The client list is kept unfiltered in
 * _etalonFileInfosWithoutFilter and filtered into _etalonFileInfos, with extra rules depending on
 * AppType. Both methods need _etalonClientInfo and _etalonLocalizationInfo set beforehand, report
 * failures through SetThreadInterrupted, and return true only on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Threading;
using WGUpdateServiceApi.model;
using TalnoNor.Model.Client;
using TalnoNor.Manager;
using TalnoNor.Localization;

namespace TalnoNor.Client.Model
{
    public partial class ClientInfo
    {
        #region Methods

        /// <summary>
        /// Loads the etalon lists without a launcher list. _etalonLauncherFileInfos is reset to
        /// empty, so the launcher clause in each filter below removes nothing. Returns false on
        /// cancellation, on an unsupported ClientType, or when reading or parsing the locale or
        /// client list throws.
        /// </summary>
        private bool DownloadEtalonClientDataForClientEVRETIA(CancellationToken cancelToken)
        {
            // Cancellation is checked only at entry. Once the downloads start, the token is not
            // read again.
            if (cancelToken.IsCancellationRequested)
                return false;

            // Errors that the inner handlers do not catch, such as a failed locale or client list
            // read, reach the outer catch. It interrupts the check and leads to the final return
            // false.
            try
            {
                switch (ClientType)
                {
                    case ClientType.WorldOfTanks:
                    case ClientType.WorldOfWarships:
                    case ClientType.WorldOfWarplanes:
                        // Reused by each download below. Every using block disposes the reader it
                        // opened, so a variable holds a live reader only inside its block.
                        XmlReader fileReader;
                        XmlSerializer deserializer;

                        try
                        {
                            // The restricted list is optional. Any failure is logged and leaves an
                            // empty list, which excludes no paths, and the method carries on.
                            String restrictFilesLink = String.Format(RestrictFilesLinkFormatString, ClientType); //ClientType
                            using (fileReader = XmlReader.Create(restrictFilesLink))
                            {
                                deserializer = new XmlSerializer(typeof(List<String>));
                                // Entries are path fragments. They are matched below as
                                // case-insensitive substrings of FilePath, not as whole paths.
                                _restrictFiles = (List<String>)deserializer.Deserialize(fileReader);
                            }
                            Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_Rescript_Files_Loaded"), _restrictFiles.Count, ClientType), false);
                        }
                        catch (Exception ex)
                        {
                            _restrictFiles = new List<String>();
                            Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_Error_Occured_Rescript_Files_Loaded"), ClientType) + ex.Message, false);
                        }


                        // The sandbox list is refreshed only for ClientType.WorldOfTanks. For
                        // another client type with AppType "sandbox", _sandboxFiles keeps its
                        // previous contents, and the .pkg rule below still uses them.
                        if (AppType != null && AppType.Equals("sandbox") && ClientType == ClientType.WorldOfTanks)
                        {
                            _sandboxFiles.Clear();
                            try
                            {
                                using (WebClient wc = new WebClient())
                                {
                                    // The text list is chosen by the client version being checked.
                                    // Any failure downloading or splitting it is swallowed, so the
                                    // XML fallback below can still run.
                                    String fileListText = wc.DownloadString(new Uri(String.Format("http://reference-files.example/ru/references/wot_{0}_client.filelist.txt", _etalonClientInfo.VersionTo)));
                                    String[] rows = fileListText.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (string row in rows)
                                    {
                                        // Only the first tab-separated column of each row is used,
                                        // as a file path. Any further columns are ignored.
                                        string[] columns = row.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                                        // The path is rebuilt from its directory and file name, so
                                        // it is joined with the separator that Path.Combine uses
                                        // before the substring matching below.
                                        if (columns.Length > 0)
                                            _sandboxFiles.Add(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(columns[0]), System.IO.Path.GetFileName(columns[0])));
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            // The XML list is read only when the text list produced no entries. A
                            // failure here is also swallowed and leaves the list empty.
                            if (_sandboxFiles.Count == 0)
                                try
                                {

                                    String sandboxFilesLink = String.Format(SandboxFilesLinkFormatString, ClientType); //ClientType
                                    using (fileReader = XmlReader.Create(sandboxFilesLink))
                                    {
                                        deserializer = new XmlSerializer(typeof(List<String>));
                                        _sandboxFiles = (List<String>)deserializer.Deserialize(fileReader);
                                    }
                                }
                                catch (Exception)
                                {
                                    _sandboxFiles = new List<String>();
                                }
                        }

                        String localeLink = String.Format(LocaleEtalonLinkFormatString, ClientType, ClientRegion, ClientLang, _etalonLocalizationInfo.VersionTo, ClientLang + ".xml"); //ClientType / ClientRegion / Lang / LocaleVersion / LangXMLFile


                        // Unlike the restricted and sandbox lists, a failure to read the locale
                        // list is not caught here. It aborts the whole method through the outer
                        // catch.
                        using (fileReader = XmlReader.Create(localeLink))
                        {
                            deserializer = new XmlSerializer(typeof(List<ClientFileInfo>));
                            // Drops locale entries whose path contains any restricted fragment.
                            // Both sides are lowercased first, so the fragment "Readme" removes
                            // "Docs/README.txt". Each entry scans the whole restricted list.
                            _etalonLocalesFileInfos = ((List<ClientFileInfo>)deserializer.Deserialize(fileReader)).Where(item =>

                                !(_restrictFiles.FirstOrDefault(locItem => item.FilePath.ToLower().Contains(locItem.ToLower())) != null)).ToList<ClientFileInfo>();
                        }
                        Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Locale_Files_Loaded"), _etalonLocalesFileInfos.Count, ClientLang), false);


                        // Kept empty so that the launcher-exclusion clause shared by the three
                        // filters below matches nothing in this method.
                        _etalonLauncherFileInfos = new List<ClientFileInfo>();

                        String clientEtalonLink = String.Format(ClientEtalonLinkFormatString, ClientType, ClientRegion, _etalonClientInfo.VersionTo, "CheckList.xml"); //ClientType / ClientRegion / ClientVersion / ClientCheckList
                        using (fileReader = XmlReader.Create(clientEtalonLink))
                        {
                            deserializer = new XmlSerializer(typeof(List<ClientFileInfo>));
                            // Stored exactly as read, before any filtering, in its own field
                            // separate from _etalonFileInfos.
                            _etalonFileInfosWithoutFilter = (List<ClientFileInfo>)deserializer.Deserialize(fileReader);
                        }

                        // Every branch removes client paths that equal a locale or launcher path
                        // as a whole, ignoring case, and paths that contain a restricted fragment.
                        // The branches differ only in their extra rules. A null AppType, or any
                        // value other than "sd" and "sandbox", takes the plain filter in the else
                        // branch.
                        if (AppType != null && AppType.Equals("sd"))
                        {
                            // AppType "sd" also drops any path containing "_hd.pkg",
                            // "_hd-part1.pkg" or "_hd-part2.pkg" after lowercasing. For example,
                            // "res/packages/x_HD.pkg" is removed.
                            _etalonFileInfos = _etalonFileInfosWithoutFilter.Where(item => _etalonLocalesFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) == null && _etalonLauncherFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) == null &&

                            (_restrictFiles.FirstOrDefault(locItem => item.FilePath.ToLower().Contains(locItem.ToLower())) == null) && !item.FilePath.ToLower().Contains("_hd.pkg") && !item.FilePath.ToLower().Contains("_hd-part1.pkg") && !item.FilePath.ToLower().Contains("_hd-part2.pkg")).ToList<ClientFileInfo>();
                        }
                        else if (AppType != null && AppType.Equals("sandbox"))
                        {
                            // Starts with the same filter as the plain branch. The sandbox .pkg
                            // rule then runs on the resulting list.
                            _etalonFileInfos = _etalonFileInfosWithoutFilter.Where(item => _etalonLocalesFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) == null && _etalonLauncherFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) == null &&

                            (_restrictFiles.FirstOrDefault(locItem => item.FilePath.ToLower().Contains(locItem.ToLower())) == null)).ToList<ClientFileInfo>();

                            // A .pkg entry survives only if some sandbox path is a
                            // case-insensitive substring of its path. With the sandbox entry
                            // "res\packages\a.pkg", "Res\Packages\A.pkg" is kept and
                            // "res\packages\b.pkg" is removed. Entries that do not end in .pkg are
                            // untouched.
                            _etalonFileInfos.RemoveAll(item => item.FilePath.ToLower().EndsWith(".pkg") && (_sandboxFiles.FirstOrDefault(locItem => item.FilePath.ToLower().Contains(locItem.ToLower())) == null));
                        }
                        else
                        {
                            _etalonFileInfos = _etalonFileInfosWithoutFilter.Where(item => _etalonLocalesFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) == null && _etalonLauncherFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) == null &&

                            (_restrictFiles.FirstOrDefault(locItem => item.FilePath.ToLower().Contains(locItem.ToLower())) == null)).ToList<ClientFileInfo>();
                        }
                        Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_Loaded_Info_For_Etalon_Client"), _etalonFileInfos.Count), false);


                        // Adds the configured share for the "DownloadEtalonClientData" step to
                        // progress, or 1.0 when Logging.ProcessPercent has no such key. Both
                        // methods use this same key.
                        ViewClientCheckInfo.ProgressValue += Logging.ProcessPercent.ContainsKey("DownloadEtalonClientData") ? Logging.ProcessPercent["DownloadEtalonClientData"] : 1.0;
                        // Set only on the success path, so a failed or cancelled download leaves
                        // _hashMetod unchanged.
                        _hashMetod = HashMetod.MD5;
                        return true;

                    // Any other ClientType is logged as unsupported, the check is interrupted with
                    // a warning state, and no list is touched.
                    default:
                        Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Unsopported_Client"), true);
                        SetThreadInterrupted(LocalizationManager.GetLocalizedString("Message_Unsopported_Client"), CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                        return false;
                }
            }
            catch (Exception ex)
            {
                // Reuses the unsupported-client message with the exception text appended, even for
                // network or XML errors. Execution then falls through to return false.
                SetThreadInterrupted(LocalizationManager.GetLocalizedString("Message_Unsopported_Client") + ": \n" + ex.Message, CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Unsopported_Client") + ": \n" + ex.Message, true);
            }

            return false;
        }

        /// <summary>
        /// Takes the same steps as DownloadEtalonClientDataForClientEVRETIA, but also downloads the
        /// launcher list, whose paths are then excluded from the client list. Needs
        /// _etalonLauncherInfo as well as the client and localization infos.
        /// </summary>
        private bool DownloadEtalonClientData(CancellationToken cancelToken)
        {
            // As in the method above, the token is read once, before any download.
            if (cancelToken.IsCancellationRequested)
                return false;

            try
            {
                switch (ClientType)
                {
                    case ClientType.WorldOfTanks:
                    case ClientType.WorldOfWarships:
                    case ClientType.WorldOfWarplanes:
                        XmlReader fileReader;
                        XmlSerializer deserializer;

                        try
                        {
                            // A restricted-list failure is tolerated here as well. The resulting
                            // empty list lets every locale, launcher and client path through that
                            // filter.
                            String restrictFilesLink = String.Format(RestrictFilesLinkFormatString, ClientType); //ClientType
                            using (fileReader = XmlReader.Create(restrictFilesLink))
                            {
                                deserializer = new XmlSerializer(typeof(List<String>));
                                _restrictFiles = (List<String>)deserializer.Deserialize(fileReader);
                            }
                            Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_Rescript_Files_Loaded"), _restrictFiles.Count, ClientType), false);
                        }
                        catch (Exception ex)
                        {
                            _restrictFiles = new List<String>();
                            Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_Error_Occured_Rescript_Files_Loaded"), ClientType) + ex.Message, false);
                        }


                        // The sandbox list is loaded as in DownloadEtalonClientDataForClientEVRETIA.
                        // The text list is tried first and the XML list is read only if the text
                        // list gave no entries.
                        if (AppType != null && AppType.Equals("sandbox") && ClientType == ClientType.WorldOfTanks)
                        {
                            _sandboxFiles.Clear();
                            try
                            {
                                using (WebClient wc = new WebClient())
                                {
                                    String fileListText = wc.DownloadString(new Uri(String.Format("http://reference-files.example/ru/references/wot_{0}_client.filelist.txt", _etalonClientInfo.VersionTo)));
                                    String[] rows = fileListText.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (string row in rows)
                                    {
                                        string[] columns = row.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                                        if (columns.Length > 0)
                                            _sandboxFiles.Add(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(columns[0]), System.IO.Path.GetFileName(columns[0])));
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            if (_sandboxFiles.Count == 0)
                                try
                                {

                                    String sandboxFilesLink = String.Format(SandboxFilesLinkFormatString, ClientType); //ClientType
                                    using (fileReader = XmlReader.Create(sandboxFilesLink))
                                    {
                                        deserializer = new XmlSerializer(typeof(List<String>));
                                        _sandboxFiles = (List<String>)deserializer.Deserialize(fileReader);
                                    }
                                }
                                catch (Exception)
                                {
                                    _sandboxFiles = new List<String>();
                                }
                        }

                        String localeLink = String.Format(LocaleEtalonLinkFormatString, ClientType, ClientRegion, ClientLang, _etalonLocalizationInfo.VersionTo, ClientLang + ".xml"); //ClientType / ClientRegion / Lang / LocaleVersion / LangXMLFile


                        // A locale list failure propagates to the outer catch, so the launcher and
                        // client lists are then never read.
                        using (fileReader = XmlReader.Create(localeLink))
                        {
                            deserializer = new XmlSerializer(typeof(List<ClientFileInfo>));
                            _etalonLocalesFileInfos = ((List<ClientFileInfo>)deserializer.Deserialize(fileReader)).Where(item =>

                                !(_restrictFiles.FirstOrDefault(locItem => item.FilePath.ToLower().Contains(locItem.ToLower())) != null)).ToList<ClientFileInfo>();
                        }
                        Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Locale_Files_Loaded"), _etalonLocalesFileInfos.Count, ClientLang), false);


                        // Chosen by _etalonLauncherInfo.VersionTo rather than the client version.
                        // If this read throws, the client list is not downloaded and the method
                        // returns false.
                        String launcherEtalonLink = String.Format(LauncherEtalonLinkFormatString, ClientType, ClientRegion, _etalonLauncherInfo.VersionTo, "CheckList.xml"); //ClientType / ClientRegion / ClientLauncherVersion / ClientLauncherCheckList
                        using (fileReader = XmlReader.Create(launcherEtalonLink))
                        {
                            deserializer = new XmlSerializer(typeof(List<ClientFileInfo>));
                            // Launcher entries containing a restricted fragment are dropped from
                            // the launcher list itself. They still leave the client list, because
                            // the restricted clause there removes them too.
                            _etalonLauncherFileInfos = ((List<ClientFileInfo>)deserializer.Deserialize(fileReader)).Where(item =>
                                !(_restrictFiles.FirstOrDefault(locItem => item.FilePath.ToLower().Contains(locItem.ToLower())) != null)).ToList<ClientFileInfo>();
                        }
                        Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Launcher_Files_Loaded"), _etalonLauncherFileInfos.Count), false);

                        String clientEtalonLink = String.Format(ClientEtalonLinkFormatString, ClientType, ClientRegion, _etalonClientInfo.VersionTo, "CheckList.xml"); //ClientType / ClientRegion / ClientVersion / ClientCheckList
                        using (fileReader = XmlReader.Create(clientEtalonLink))
                        {
                            deserializer = new XmlSerializer(typeof(List<ClientFileInfo>));
                            // As in the method above, the raw client list is kept before any
                            // filtering, so it still holds the launcher and locale paths.
                            _etalonFileInfosWithoutFilter = (List<ClientFileInfo>)deserializer.Deserialize(fileReader);
                        }

                        if (AppType != null && AppType.Equals("sd"))
                        {
                            // Unlike the method above, the launcher clause now removes paths. For
                            // example, a launcher entry "Launcher.exe" excludes the client entry
                            // "launcher.exe", so that file stays in _etalonLauncherFileInfos and
                            // not in _etalonFileInfos.
                            _etalonFileInfos = _etalonFileInfosWithoutFilter.Where(item => _etalonLocalesFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) == null && _etalonLauncherFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) == null &&

                            (_restrictFiles.FirstOrDefault(locItem => item.FilePath.ToLower().Contains(locItem.ToLower())) == null) && !item.FilePath.ToLower().Contains("_hd.pkg") && !item.FilePath.ToLower().Contains("_hd-part1.pkg") && !item.FilePath.ToLower().Contains("_hd-part2.pkg")).ToList<ClientFileInfo>();
                        }
                        else if (AppType != null && AppType.Equals("sandbox"))
                        {
                            _etalonFileInfos = _etalonFileInfosWithoutFilter.Where(item => _etalonLocalesFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) == null && _etalonLauncherFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) == null &&

                            (_restrictFiles.FirstOrDefault(locItem => item.FilePath.ToLower().Contains(locItem.ToLower())) == null)).ToList<ClientFileInfo>();

                            // This is the same .pkg rule as in
                            // DownloadEtalonClientDataForClientEVRETIA. An empty sandbox list removes
                            // every .pkg entry.
                            _etalonFileInfos.RemoveAll(item => item.FilePath.ToLower().EndsWith(".pkg") && (_sandboxFiles.FirstOrDefault(locItem => item.FilePath.ToLower().Contains(locItem.ToLower())) == null));
                        }
                        else
                        {
                            // The plain filter applies locale, launcher and restricted exclusion
                            // with no .pkg rules.
                            _etalonFileInfos = _etalonFileInfosWithoutFilter.Where(item => _etalonLocalesFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) == null && _etalonLauncherFileInfos.FirstOrDefault(locItem => locItem.FilePath.ToLower().Equals(item.FilePath.ToLower())) == null &&

                            (_restrictFiles.FirstOrDefault(locItem => item.FilePath.ToLower().Contains(locItem.ToLower())) == null)).ToList<ClientFileInfo>();
                        }
                        Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_Loaded_Info_For_Etalon_Client"), _etalonFileInfos.Count), false);


                        // The progress share is the same as in the method above, even though this
                        // method downloads one more list.
                        ViewClientCheckInfo.ProgressValue +=Logging.ProcessPercent.ContainsKey("DownloadEtalonClientData") ? Logging.ProcessPercent["DownloadEtalonClientData"] : 1.0;
                        // Reached only after all required lists were read, so _hashMetod changes
                        // only on success.
                        _hashMetod = HashMetod.MD5;
                        return true;

                    // Unsupported client types are rejected before any download, with the same
                    // logging and interruption as in the method above.
                    default:
                        Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Unsopported_Client"), true);
                        SetThreadInterrupted(LocalizationManager.GetLocalizedString("Message_Unsopported_Client"), CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                        return false;
                }
            }
            catch (Exception ex)
            {
                // Catches errors from the locale, launcher and client list reads alike, and
                // reports each one under the unsupported-client message.
                SetThreadInterrupted(LocalizationManager.GetLocalizedString("Message_Unsopported_Client")+": \n" + ex.Message, CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Unsopported_Client")+ ": \n" + ex.Message, true);
            }

            return false;
        }
        #endregion
    }
}
