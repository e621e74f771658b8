/*
 * Collects facts about an installed game client and compares them with reference ("etalon")
 * versions reported by an update service. Load runs four steps in a fixed order.
 * LoadCurrentClientData reads the executable name, launcher config, paths.xml and app_type.xml to
 * set the name, region, language, local versions and UpdateHost. DownloadEtalonInfoForClient uses
 * those values to query the update service. GetPkgListLinks and GetEtalonMD5ListLinks then turn
 * the etalon versions into download URLs and fetch package lists and checksum lists. Results live
 * in shared string properties that use sentinel values, and ClientIsValid reads them. Separate
 * helpers query the EVRETIA patch-chain service and read file lists from torrent metadata.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;
using TalnoNor.Manager;
using TalnoNor.EVRETIA;
using TalnoNor.EVRETIA.Requests;
using TalnoNor.EVRETIA.Responses;
using WGUpdateServiceApi;
using WGUpdateServiceApi.model;
using MessageBox = System.Windows.MessageBox;

namespace TalnoNor.Model.Client
{
    /// <summary>
    /// The string properties are never null after construction. They use sentinels instead:
    /// "unknown" means never determined, "error" means a lookup failed, "-" means this client kind
    /// has no such part, and "NO" means a checksum list could not be read or was empty. Each
    /// loading step resets the fields it owns before filling them, so a step can be re-run on its
    /// own.
    /// </summary>
    public class ClientData
    {
        /// <summary>
        /// Set by LoadCurrentClientData, which adds a trailing backslash when one is missing. Later
        /// file names are appended to it by plain string concatenation rather than Path.Combine.
        /// </summary>
        public string ClientPath { get; set; }
        public string LauncherVersion { get; set; }
        public string LauncherEtalonVersion { get; set; }
        public string ClientVersion { get; set; }
        public string ClientEtalonVersion { get; set; }
        public string ClientRegion { get; set; }
        public string LocaleLang { get; set; }
        public string SupportedLangs { get; set; }
        public string LocaleVersion { get; set; }
        public string LocaleEtalonVersion { get; set; }
        public string SdcontentVersion { get; set; }
        public string SdcontentEtalonVersion { get; set; }
        public string HdcontentVersion { get; set; }
        public string HdcontentEtalonVersion { get; set; }
        public string ClientAppType { get; set; }
        /// <summary>
        /// Holds one of the three executable base names detected in LoadCurrentClientData, or
        /// "unknown". Every later step branches on its exact, case-sensitive value, so a value
        /// outside those three makes GetPkgListLinks and DownloadEtalonInfoForClient do nothing
        /// beyond their resets.
        /// </summary>
        public string ClienName { get; set; }
        /// <summary>
        /// Starts as "wot" and is only overwritten when an executable is found. A folder with no
        /// known executable therefore keeps whatever value was set before.
        /// </summary>
        public string MiniClientName { get; set; }
        /// <summary>
        /// Folder name under res_mods. It starts as "0", is blanked before paths.xml is read, and
        /// can then be derived from ClientVersion and the res_mods subfolders when paths.xml gave
        /// nothing.
        /// </summary>
        public string ResModsVersion { get; set; }

        /// <summary>
        /// First item under patch_info_urls in the launcher config, or empty when that node is
        /// absent. It is passed as Url to every patch request made by DownloadEtalonInfoForClient.
        /// </summary>
        public string UpdateHost { get; set; }


        /// <summary>
        /// Last successful update-service response for each part. They stay null until
        /// DownloadEtalonInfoForClient gets a non-null response for that part, and that method
        /// resets all five first.
        /// </summary>
        public PatchResponse etalonClientInfo { get; set; }
        public PatchResponse etalonLocaleInfo { get; set; }
        public PatchResponse etalonLauncherInfo { get; set; }
        public PatchResponse etalonSdContentInfo { get; set; }
        public PatchResponse etalonHdContentInfo { get; set; }

        public string ClientPKGListLink { get; set; }
        public string SdcontentPKGListLink { get; set; }
        public string HdcontentPKGListLink { get; set; }
        /// <summary>
        /// Entries from every package list that GetPkgListLinks fetched, appended in the order
        /// client, sdcontent, hdcontent. It is rebuilt from empty on each run.
        /// </summary>
        public List<ClientFileInfo> PkgFileList { get; set; }
        public string ClientEtalonMD5Link { get; set; }
        public string LocaleEtalonMD5Link { get; set; }
        public string LauncherEtalonMD5Link { get; set; }

        /// <summary>
        /// Placeholders: {0} is the client name, {1} the region, {2} the etalon version and {3} the
        /// file name. The locale format inserts the language as {2}, so its version and file name
        /// shift to {3} and {4}.
        /// </summary>
        private const string clientEtalonMD5LinkFormatString = @"http://dl-support.wargaming.net/wot/ru/talnonor/{0}/{1}/CLIENT/{2}/{3}";
        private const string localeEtalonMD5LinkFormatString = @"http://dl-support.wargaming.net/wot/ru/talnonor/{0}/{1}/CONTENT/{2}/{3}/{4}";
        private const string launcherEtalonMD5LinkFormatString = "http://dl-support.wargaming.net/wot/ru/talnonor/{0}/{1}/LAUNCHER/{2}/{3}";

        /// <summary>
        /// Filled by GetEtalonMD5ListLinks from the XML checklists. The assignment there takes
        /// GetEtalonFileInfoList's result directly, so after a failed download these can be null
        /// rather than empty.
        /// </summary>
        public List<ClientFileInfo> ClientEtalonMD5FileInfoList { get; set; }
        public List<ClientFileInfo> LocaleEtalonMD5FileInfoList { get; set; }
        public List<ClientFileInfo> LauncherEtalonMD5FileInfoList { get; set; }

        /// <summary>
        /// True only when all five local versions are known and equal their etalon versions, none
        /// of the three package-list links is "unknown" or "error", and at least one package entry
        /// was loaded. "-" passes both kinds of check. For example, on a wows client whose config
        /// has no hdcontent_ver, HdcontentVersion and HdcontentEtalonVersion are both "-", and
        /// HdcontentPKGListLink is "-", so the hdcontent checks succeed.
        /// </summary>
        public bool ClientIsValid
        {
            get
            {
                if (ClientVersion != "unknown" && ClientVersion == ClientEtalonVersion
                    && LocaleVersion != "unknown" && LocaleVersion == LocaleEtalonVersion
                    && SdcontentVersion != "unknown" && SdcontentVersion == SdcontentEtalonVersion
                    && HdcontentVersion != "unknown" && HdcontentVersion == HdcontentEtalonVersion
                    && LauncherVersion != "unknown" && LauncherVersion == LauncherEtalonVersion
                    && ClientPKGListLink != "unknown" && ClientPKGListLink != "error"
                    && SdcontentPKGListLink != "unknown" && SdcontentPKGListLink != "error"
                    && HdcontentPKGListLink != "unknown" && HdcontentPKGListLink != "error"
                    && PkgFileList != null
                    && PkgFileList.Count > 0)
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Sets every sentinel so that a fresh instance reports ClientIsValid false and all lists
        /// are non-null and empty before Load is called.
        /// </summary>
        public ClientData()
        {
            LauncherVersion = "unknown";
            LauncherEtalonVersion = "unknown";
            ClientVersion = "unknown";
            ClientEtalonVersion = "unknown";
            ClientRegion = "unknown";
            LocaleLang = "unknown";
            SupportedLangs = "unknown";
            LocaleVersion = "unknown";
            LocaleEtalonVersion = "unknown";
            SdcontentVersion = "unknown";
            SdcontentEtalonVersion = "unknown";
            HdcontentVersion = "unknown";
            HdcontentEtalonVersion = "unknown";
            ClientAppType = "unknown";
            ClienName = "unknown";
            ResModsVersion = "0";
            MiniClientName = "wot";
            UpdateHost = string.Empty;

            etalonClientInfo = null;
            etalonLocaleInfo = null;
            etalonLauncherInfo = null;
            etalonSdContentInfo = null;
            etalonHdContentInfo = null;
            ClientPKGListLink = "unknown";
            SdcontentPKGListLink = "unknown";
            HdcontentPKGListLink = "unknown";
            PkgFileList = new List<ClientFileInfo>();

            ClientEtalonMD5Link = "unknown";
            LocaleEtalonMD5Link = "unknown";
            LauncherEtalonMD5Link = "unknown";
            ClientEtalonMD5FileInfoList = new List<ClientFileInfo>();
            LocaleEtalonMD5FileInfoList = new List<ClientFileInfo>();
            LauncherEtalonMD5FileInfoList = new List<ClientFileInfo>();
        }

        /// <summary>
        /// The order matters. Each step reads fields set by the previous one, and
        /// DownloadEtalonInfoForClient clears the package links and list, so calling
        /// GetPkgListLinks before it would lose its results. An exception from loading a malformed
        /// config file in the first step is not caught here.
        /// </summary>
        public void Load(string clientPath)
        {
            LoadCurrentClientData(clientPath);
            DownloadEtalonInfoForClient();
            GetPkgListLinks();
            GetEtalonMD5ListLinks();
        }

        /// <summary>
        /// Builds one filelist URL per part from ClientRegion and that part's etalon version,
        /// downloads it, and appends its entries to PkgFileList. A link stays "unknown" when the
        /// region is unrecognised or the etalon version is "unknown". An etalon version of "error"
        /// passes the check and is formatted into the URL as text. Parts that a client kind lacks
        /// are set to "-".
        /// </summary>
        public void GetPkgListLinks()
        {
            ClientPKGListLink = "unknown";
            SdcontentPKGListLink = "unknown";
            HdcontentPKGListLink = "unknown";
            PkgFileList = new List<ClientFileInfo>();

            // WOT
            if (ClienName.Equals("WorldOfTanks"))
            {
                // Regions map to a per-region path segment, and KR uses a different host. Any
                // region outside the listed ones leaves the link "unknown", so nothing is
                // downloaded for that part.
                if (ClientRegion.Equals("RU") && ClientEtalonVersion != "unknown")
                {
                    ClientPKGListLink = string.Format("http://dl.wargaming.net/wot/ru/references/client/{0}/filelist.txt", ClientEtalonVersion);
                }
                else if (ClientRegion.Equals("EU") && ClientEtalonVersion != "unknown")
                {
                    ClientPKGListLink = string.Format("http://dl.wargaming.net/wot/eu/references/client/{0}/filelist.txt", ClientEtalonVersion);
                }
                else if (ClientRegion.Equals("NA") && ClientEtalonVersion != "unknown")
                {
                    ClientPKGListLink = string.Format("http://dl.wargaming.net/wot/us/references/client/{0}/filelist.txt", ClientEtalonVersion);
                }
                else if (ClientRegion.Equals("ASIA") && ClientEtalonVersion != "unknown")
                {
                    ClientPKGListLink = string.Format("http://dl.wargaming.net/wot/sea/references/client/{0}/filelist.txt", ClientEtalonVersion);
                }
                else if (ClientRegion.Equals("KR") && ClientEtalonVersion != "unknown")
                {
                    ClientPKGListLink = string.Format("http://wargaming.dl.cdn.cloudn.co.kr/wot/kr/references/client/{0}/filelist.txt", ClientEtalonVersion);
                }
                else
                {
                    ClientPKGListLink = "unknown";
                }

                // Only a built link is fetched. A null or empty result turns the link into
                // "error", while entries already added from earlier parts stay in PkgFileList.
                if (!ClientPKGListLink.Equals("unknown"))
                {
                    List<ClientFileInfo> fInfoList = GetPkgFileList(ClientPKGListLink);
                    if (fInfoList != null && fInfoList.Count > 0)
                    {
                        PkgFileList.AddRange(fInfoList);
                    }
                    else
                    {
                        ClientPKGListLink = "error";
                    }
                }

                // Same region mapping and fetch as the client list, using the sdcontent etalon
                // version.
                if (ClientRegion.Equals("RU") && SdcontentEtalonVersion != "unknown")
                {
                    SdcontentPKGListLink = string.Format("http://dl.wargaming.net/wot/ru/references/sdcontent/{0}/filelist.txt", SdcontentEtalonVersion);
                }
                else if (ClientRegion.Equals("EU") && SdcontentEtalonVersion != "unknown")
                {
                    SdcontentPKGListLink = string.Format("http://dl.wargaming.net/wot/eu/references/sdcontent/{0}/filelist.txt", SdcontentEtalonVersion);
                }
                else if (ClientRegion.Equals("NA") && SdcontentEtalonVersion != "unknown")
                {
                    SdcontentPKGListLink = string.Format("http://dl.wargaming.net/wot/us/references/sdcontent/{0}/filelist.txt", SdcontentEtalonVersion);
                }
                else if (ClientRegion.Equals("ASIA") && SdcontentEtalonVersion != "unknown")
                {
                    SdcontentPKGListLink = string.Format("http://dl.wargaming.net/wot/sea/references/sdcontent/{0}/filelist.txt", SdcontentEtalonVersion);
                }
                else if (ClientRegion.Equals("KR") && SdcontentEtalonVersion != "unknown")
                {
                    SdcontentPKGListLink = string.Format("http://wargaming.dl.cdn.cloudn.co.kr/wot/kr/references/sdcontent/{0}/filelist.txt", SdcontentEtalonVersion);
                }
                else
                {
                    SdcontentPKGListLink = "unknown";
                }

                if (!SdcontentPKGListLink.Equals("unknown"))
                {
                    List<ClientFileInfo> fInfoList = GetPkgFileList(SdcontentPKGListLink);
                    if (fInfoList != null && fInfoList.Count > 0)
                    {
                        PkgFileList.AddRange(fInfoList);
                    }
                    else
                    {
                        SdcontentPKGListLink = "error";
                    }
                }

                // Same pattern for hdcontent. Its entries are appended after any client and
                // sdcontent entries.
                if (ClientRegion.Equals("RU") && HdcontentEtalonVersion != "unknown")
                {
                    HdcontentPKGListLink = string.Format("http://dl.wargaming.net/wot/ru/references/hdcontent/{0}/filelist.txt", HdcontentEtalonVersion);
                }
                else if (ClientRegion.Equals("EU") && HdcontentEtalonVersion != "unknown")
                {
                    HdcontentPKGListLink = string.Format("http://dl.wargaming.net/wot/eu/references/hdcontent/{0}/filelist.txt", HdcontentEtalonVersion);
                }
                else if (ClientRegion.Equals("NA") && HdcontentEtalonVersion != "unknown")
                {
                    HdcontentPKGListLink = string.Format("http://dl.wargaming.net/wot/us/references/hdcontent/{0}/filelist.txt", HdcontentEtalonVersion);
                }
                else if (ClientRegion.Equals("ASIA") && HdcontentEtalonVersion != "unknown")
                {
                    HdcontentPKGListLink = string.Format("http://dl.wargaming.net/wot/sea/references/hdcontent/{0}/filelist.txt", HdcontentEtalonVersion);
                }
                else if (ClientRegion.Equals("KR") && HdcontentEtalonVersion != "unknown")
                {
                    HdcontentPKGListLink = string.Format("http://wargaming.dl.cdn.cloudn.co.kr/wot/kr/references/hdcontent/{0}/filelist.txt", HdcontentEtalonVersion);
                }
                else
                {
                    HdcontentPKGListLink = "unknown";
                }

                if (!HdcontentPKGListLink.Equals("unknown"))
                {
                    List<ClientFileInfo> fInfoList = GetPkgFileList(HdcontentPKGListLink);
                    if (fInfoList != null && fInfoList.Count > 0)
                    {
                        PkgFileList.AddRange(fInfoList);
                    }
                    else
                    {
                        HdcontentPKGListLink = "error";
                    }
                }
            } // End WOT

            // WOWP
            else if (ClienName.Equals("WorldOfWarplanes"))
            {
                // This branch has no KR case, so a KR region leaves the wowp client link
                // "unknown".
                if (ClientRegion.Equals("RU") && ClientEtalonVersion != "unknown")
                {
                    ClientPKGListLink = string.Format("http://dl.wargaming.net/wowp/ru/references/client/{0}/filelist.txt", ClientEtalonVersion);
                }
                else if (ClientRegion.Equals("EU") && ClientEtalonVersion != "unknown")
                {
                    ClientPKGListLink = string.Format("http://dl.wargaming.net/wowp/eu/references/client/{0}/filelist.txt", ClientEtalonVersion);
                }
                else if (ClientRegion.Equals("NA") && ClientEtalonVersion != "unknown")
                {
                    ClientPKGListLink = string.Format("http://dl.wargaming.net/wowp/na/references/client/{0}/filelist.txt", ClientEtalonVersion);
                }
                else if (ClientRegion.Equals("ASIA") && ClientEtalonVersion != "unknown")
                {
                    ClientPKGListLink = string.Format("http://dl.wargaming.net/wowp/asia/references/client/{0}/filelist.txt", ClientEtalonVersion);
                }
                else
                {
                    ClientPKGListLink = "unknown";
                }

                if (!ClientPKGListLink.Equals("unknown"))
                {
                    List<ClientFileInfo> fInfoList = GetPkgFileList(ClientPKGListLink);
                    if (fInfoList != null && fInfoList.Count > 0)
                    {
                        PkgFileList.AddRange(fInfoList);
                    }
                    else
                    {
                        ClientPKGListLink = "error";
                    }
                }

                // wowp has no sdcontent package list. "-" is neither "unknown" nor "error", so it
                // does not block ClientIsValid.
                SdcontentPKGListLink = "-";

                if (ClientRegion.Equals("RU") && HdcontentEtalonVersion != "unknown")
                {
                    HdcontentPKGListLink = string.Format("http://dl.wargaming.net/wowp/ru/references/hdcontent/{0}/filelist.txt", HdcontentEtalonVersion);
                }
                else if (ClientRegion.Equals("EU") && HdcontentEtalonVersion != "unknown")
                {
                    HdcontentPKGListLink = string.Format("http://dl.wargaming.net/wowp/eu/references/hdcontent/{0}/filelist.txt", HdcontentEtalonVersion);
                }
                else if (ClientRegion.Equals("NA") && HdcontentEtalonVersion != "unknown")
                {
                    HdcontentPKGListLink = string.Format("http://dl.wargaming.net/wowp/na/references/hdcontent/{0}/filelist.txt", HdcontentEtalonVersion);
                }
                else if (ClientRegion.Equals("ASIA") && HdcontentEtalonVersion != "unknown")
                {
                    HdcontentPKGListLink = string.Format("http://dl.wargaming.net/wowp/asia/references/hdcontent/{0}/filelist.txt", HdcontentEtalonVersion);
                }
                else
                {
                    HdcontentPKGListLink = "unknown";
                }

                if (!HdcontentPKGListLink.Equals("unknown"))
                {
                    List<ClientFileInfo> fInfoList = GetPkgFileList(HdcontentPKGListLink);
                    if (fInfoList != null && fInfoList.Count > 0)
                    {
                        PkgFileList.AddRange(fInfoList);
                    }
                    else
                    {
                        HdcontentPKGListLink = "error";
                    }
                }
            } // End WOWP

            // WOWS
            else if (ClienName.Equals("WorldOfWarships"))
            {
                // wows has no separate client package list. Only the sdcontent list is fetched,
                // and the client and hdcontent links are set to "-".
                ClientPKGListLink = "-";

                if (ClientRegion.Equals("RU") && SdcontentEtalonVersion != "unknown")
                {
                    SdcontentPKGListLink = string.Format("http://wg.gcdn.co/wows_a/ru/references/sdcontent/{0}/filelist.txt", SdcontentEtalonVersion);
                }
                else if (ClientRegion.Equals("EU") && SdcontentEtalonVersion != "unknown")
                {
                    SdcontentPKGListLink = string.Format("http://wg.gcdn.co/wows_a/eu/references/sdcontent/{0}/filelist.txt", SdcontentEtalonVersion);
                }
                else if (ClientRegion.Equals("NA") && SdcontentEtalonVersion != "unknown")
                {
                    SdcontentPKGListLink = string.Format("http://wg.gcdn.co/wows_a/na/references/sdcontent/{0}/filelist.txt", SdcontentEtalonVersion);
                }
                else if (ClientRegion.Equals("ASIA") && SdcontentEtalonVersion != "unknown")
                {
                    SdcontentPKGListLink = string.Format("http://wg.gcdn.co/wows_a/asia/references/sdcontent/{0}/filelist.txt", SdcontentEtalonVersion);
                }
                else
                {
                    SdcontentPKGListLink = "unknown";
                }

                if (!SdcontentPKGListLink.Equals("unknown"))
                {
                    List<ClientFileInfo> fInfoList = GetPkgFileList(SdcontentPKGListLink);
                    if (fInfoList != null && fInfoList.Count > 0)
                    {
                        PkgFileList.AddRange(fInfoList);
                    }
                    else
                    {
                        SdcontentPKGListLink = "error";
                    }
                }

                // As with the client link, "-" keeps the hdcontent check in ClientIsValid
                // satisfied for wows.
                HdcontentPKGListLink = "-";
            } // End WOWS
        }

        /// <summary>
        /// Downloads three XML checklists: client, locale and launcher. Each link ends up in one of
        /// three states: "unknown" when a needed input is still "unknown", "NO" when the download
        /// failed or the list is empty, or the URL itself when entries were read. The lists are
        /// reset to empty first, so stale entries from a previous client never remain.
        /// </summary>
        public void GetEtalonMD5ListLinks()
        {
            ClientEtalonMD5Link = "unknown";
            LocaleEtalonMD5Link = "unknown";
            LauncherEtalonMD5Link = "unknown";

            ClientEtalonMD5FileInfoList = new List<ClientFileInfo>();
            LocaleEtalonMD5FileInfoList = new List<ClientFileInfo>();
            LauncherEtalonMD5FileInfoList = new List<ClientFileInfo>();

            // Client name, region and client etalon version fill {0} to {2}, and the fixed file
            // name "CheckList.xml" fills {3}. A version of "error" is not excluded here and is
            // formatted into the URL.
            if (!ClienName.Equals("unknown") && !ClientRegion.Equals("unknown") && !ClientEtalonVersion.Equals("unknown"))
            {
                string clientEtalonMD5Link = string.Format(clientEtalonMD5LinkFormatString, ClienName, ClientRegion, ClientEtalonVersion, "CheckList.xml");
                // GetEtalonFileInfoList returns null on any failure, and that null is stored
                // directly. The null check here is therefore what separates "NO" from a real link.
                ClientEtalonMD5FileInfoList = GetEtalonFileInfoList(clientEtalonMD5Link);
                if (ClientEtalonMD5FileInfoList != null && ClientEtalonMD5FileInfoList.Count > 0)
                {
                    ClientEtalonMD5Link = clientEtalonMD5Link;
                }
                else
                {
                    ClientEtalonMD5Link = "NO";
                }
            }
            else
            {
                ClientEtalonMD5Link = "unknown";
            }

            // The language appears twice in the locale URL: once as a path segment and once as the
            // file name, as language plus ".xml".
            if (!ClienName.Equals("unknown") && !ClientRegion.Equals("unknown") && !LocaleLang.Equals("unknown") & !LocaleEtalonVersion.Equals("unknown"))
            {
                string localeEtalonMD5Link = string.Format(localeEtalonMD5LinkFormatString, ClienName, ClientRegion, LocaleLang, LocaleEtalonVersion, LocaleLang + ".xml");
                LocaleEtalonMD5FileInfoList = GetEtalonFileInfoList(localeEtalonMD5Link);
                if (LocaleEtalonMD5FileInfoList != null && LocaleEtalonMD5FileInfoList.Count > 0)
                {
                    LocaleEtalonMD5Link = localeEtalonMD5Link;
                }
                else
                {
                    LocaleEtalonMD5Link = "NO";
                }
            }
            else
            {
                LocaleEtalonMD5Link = "unknown";
            }

            if (!ClienName.Equals("unknown") && !ClientRegion.Equals("unknown") && !LauncherEtalonVersion.Equals("unknown"))
            {
                string launcherEtalonMD5Link = string.Format(launcherEtalonMD5LinkFormatString, ClienName, ClientRegion, LauncherEtalonVersion, "CheckList.xml");
                // Same handling as the client checklist, using the launcher etalon version and the
                // launcher format.
                LauncherEtalonMD5FileInfoList = GetEtalonFileInfoList(launcherEtalonMD5Link);
                if (LauncherEtalonMD5FileInfoList != null && LauncherEtalonMD5FileInfoList.Count > 0)
                {
                    LauncherEtalonMD5Link = launcherEtalonMD5Link;
                }
                else
                {
                    LauncherEtalonMD5Link = "NO";
                }
            }
            else
            {
                LauncherEtalonMD5Link = "unknown";
            }
        }

        /// <summary>
        /// Downloads a whitespace-separated file list. It returns null when the text contains no
        /// ".pkg" or when anything throws. Rows are split on Environment.NewLine, tabs are treated
        /// as spaces, and rows with fewer than three columns are skipped. This can produce an empty
        /// list, which callers treat the same as null.
        /// </summary>
        private List<ClientFileInfo> GetPkgFileList(string url)
        {
            List<ClientFileInfo> fileInfoList = new List<ClientFileInfo>();
            try
            {
                using (WebClient client = new WebClient())
                {
                    string resultStr = client.DownloadString(new Uri(url));
                    if (resultStr.Contains(".pkg"))
                    {
                        string[] rows = resultStr.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string row in rows)
                        {
                            string rowNormal = row.Replace("\t", " ");
                            string[] cols = rowNormal.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                            // Columns are path, size and hash, and any extra columns are ignored.
                            // For example, the row "res/packages/a.pkg 1024 h1" gives Size 1024
                            // and FileHash "h1". The Http value is the list URL with
                            // "filelist.txt" replaced by "data/", followed by
                            // "res/packages/a.pkg".
                            if (cols.Length >= 3)
                            {
                                var fileInfo = new ClientFileInfo();
                                // Rebuilding the path from GetDirectoryName and GetFileName turns
                                // the list's forward slashes into the Windows separator. For
                                // example, res/packages/a.pkg becomes res\packages\a.pkg, while
                                // Http keeps the original form.
                                fileInfo.FilePath = Path.Combine(Path.GetDirectoryName(cols[0]), Path.GetFileName(cols[0]));
                                fileInfo.Http = url.Replace("filelist.txt", "data/") + cols[0];
                                long temp = 0;
                                // A size that is not a valid long is stored as 0 instead of
                                // rejecting the row.
                                fileInfo.Size = long.TryParse(cols[1], out temp) ? temp : 0;
                                fileInfo.FileHash = cols[2];

                                fileInfoList.Add(fileInfo);
                            }
                        }
                        return fileInfoList;
                    }
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// XmlReader.Create fetches the URL itself. XmlSerializer for List&lt;ClientFileInfo&gt;
        /// expects its default root element, ArrayOfClientFileInfo. Any network, parse or format
        /// error returns null, never a partial list.
        /// </summary>
        public List<ClientFileInfo> GetEtalonFileInfoList(string url)
        {
            List<ClientFileInfo> fileInfoList = new List<ClientFileInfo>();
            try
            {
                using (XmlReader xr = XmlReader.Create(url))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(List<ClientFileInfo>));
                    fileInfoList = (List<ClientFileInfo>)xs.Deserialize(xr);
                }
                return fileInfoList;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Resets only the locally read fields, the package links and the checksum lists; the
        /// etalon versions are left untouched. It then detects the client kind from the executable
        /// present, reads the launcher config, paths.xml and app_type.xml, and fills versions,
        /// region, language and UpdateHost. Exceptions from XmlDocument.Load are not caught and
        /// reach the caller.
        /// </summary>
        public void LoadCurrentClientData(string clientPath)
        {
            LauncherVersion = "unknown";
            ClientVersion = "unknown";
            ClientRegion = "unknown";
            LocaleLang = "unknown";
            SupportedLangs = "unknown";
            LocaleVersion = "unknown";
            SdcontentVersion = "unknown";
            HdcontentVersion = "unknown";
            ClientAppType = "unknown";
            ClienName = "unknown";
            ResModsVersion = "0";
            UpdateHost = string.Empty;

            ClientPKGListLink = "unknown";
            SdcontentPKGListLink = "unknown";
            HdcontentPKGListLink = "unknown";
            PkgFileList = new List<ClientFileInfo>();

            ClientEtalonMD5Link = "unknown";
            LocaleEtalonMD5Link = "unknown";
            LauncherEtalonMD5Link = "unknown";

            ClientEtalonMD5FileInfoList = new List<ClientFileInfo>();
            LocaleEtalonMD5FileInfoList = new List<ClientFileInfo>();
            LauncherEtalonMD5FileInfoList = new List<ClientFileInfo>();

            string currentClientLauncherCfgName = string.Empty;

            if (clientPath.EndsWith("\\"))
                ClientPath = clientPath;
            else
                ClientPath = clientPath + "\\";


            // Executables are tested in a fixed order and the first match wins. That match decides
            // the launcher config file name and MiniClientName.
            if (File.Exists(ClientPath + "WorldOfTanks.exe"))
            {
                ClienName = "WorldOfTanks";
                currentClientLauncherCfgName = ClientPath + "\\WoTLauncher.cfg";
                MiniClientName = "wot";
            }
            else if (File.Exists(ClientPath + "WorldOfWarplanes.exe"))
            {
                ClienName = "WorldOfWarplanes";
                currentClientLauncherCfgName = ClientPath + "\\WOWpLauncher.cfg";
                MiniClientName = "wowp";
            }
            else if (File.Exists(ClientPath + "WorldOfWarships.exe"))
            {
                ClienName = "WorldOfWarships";
                currentClientLauncherCfgName = ClientPath + "\\WoWsLauncher.cfg";
                MiniClientName = "wows";
            }
            else
            {
                // currentClientLauncherCfgName stays empty here. File.Exists returns false for an
                // empty path, so the whole config block is skipped and every value stays
                // "unknown".
                ClienName = "unknown";
            }

            if (File.Exists(currentClientLauncherCfgName))
            {
                XmlDocument xDoc = new XmlDocument();
                // With the resolver set to null, loading does not fetch external DTDs or entities
                // referenced by the config.
                xDoc.XmlResolver = null;
                // This call is outside the try below. A malformed config throws out of this method
                // instead of showing the message box.
                xDoc.Load(currentClientLauncherCfgName);

                if (xDoc.DocumentElement != null)
                {
                    try
                    {
                        // client_ver is preferred and clientb1_ver is the fallback. If neither
                        // exists, ClientVersion stays "unknown".
                        XmlNode xNode = xDoc.DocumentElement.SelectSingleNode("//client_ver");

                        if (xNode != null)
                        {
                            ClientVersion = xNode.InnerText;
                        }
                        else
                        {
                            xNode = xDoc.DocumentElement.SelectSingleNode("//clientb1_ver");
                            if (xNode != null)
                            {
                                ClientVersion = xNode.InnerText;
                            }
                        }

                        // Blanking the value lets the per-kind code below tell whether paths.xml
                        // supplied a res_mods folder.
                        ResModsVersion = string.Empty;
                        try
                        {
                            if (File.Exists(ClientPath + "paths.xml"))
                            {
                                XmlDocument xDocPaths = new XmlDocument();
                                xDocPaths.XmlResolver = null;
                                xDocPaths.Load(ClientPath + "paths.xml");
                                // Every Path node containing "res_mods" overwrites the value, so
                                // the last such node wins. For example, "./res_mods/9.22" becomes
                                // "./9.22" after the first Replace, then "9.22".
                                XmlNodeList xNodeList = xDocPaths.SelectNodes("//root/Paths//Path");
                                if (xNodeList != null && xNodeList.Count > 0)
                                {
                                    foreach (XmlNode pathNode in xNodeList)
                                    {
                                        if (pathNode.InnerText.Contains("res_mods"))
                                        {
                                            ResModsVersion = pathNode.InnerText.Replace("res_mods/", string.Empty);
                                            if (ResModsVersion.Contains("./"))
                                            {
                                                ResModsVersion = ResModsVersion.Replace("./", string.Empty);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }


                        if (ClienName.Equals("WorldOfTanks"))
                        {
                            if (string.IsNullOrEmpty(ResModsVersion))
                            {
                                var versionParts = ClientVersion.Split('.');
                                if (versionParts.Length >= 3)
                                {
                                    ResModsVersion = string.Format("0.{0}.{1}", versionParts[0], versionParts[1]);

                                    string resModsPath = Path.Combine(ClientPath, "res_mods");
                                    var di = new DirectoryInfo(resModsPath);
                                    if (di.Exists)
                                    {
                                        // The wildcard matches names beginning with the prefix.
                                        // Ordering by CreationTime and taking the last element
                                        // selects the newest folder, or null when none match.
                                        DirectoryInfo lastVersionDir = di.GetDirectories(ResModsVersion + "*", SearchOption.TopDirectoryOnly).OrderBy(dir => dir.CreationTime).LastOrDefault();
                                        if (lastVersionDir != null)
                                        {
                                            ResModsVersion = lastVersionDir.Name;
                                        }
                                    }
                                }
                            }

                            // Region is guessed from substring tests on the supported language
                            // list, in this order, and the first hit wins. A list containing "ru"
                            // anywhere is RU. A list with both "ko" and "zh_sg" falls through to
                            // ASIA, and no hit leaves "unknown".
                            xNode = xDoc.DocumentElement.SelectSingleNode("//supported_langs");
                            if (xNode != null)
                            {
                                SupportedLangs = xNode.InnerText;
                                if (xNode.InnerText.Contains("ru"))
                                {
                                    ClientRegion = "RU";
                                }
                                else if (xNode.InnerText.Contains("ro"))
                                {
                                    ClientRegion = "EU";
                                }
                                else if (xNode.InnerText.Contains("es_ar"))
                                {
                                    ClientRegion = "NA";
                                }
                                else if (xNode.InnerText.Contains("ko") && !xNode.InnerText.Contains("zh_sg"))
                                {
                                    ClientRegion = "KR";
                                }
                                else if (xNode.InnerText.Contains("zh_sg"))
                                {
                                    ClientRegion = "ASIA";
                                }
                            }
                        }
                        else if (ClienName.Equals("WorldOfWarplanes"))
                        {
                            if (string.IsNullOrEmpty(ResModsVersion))
                            {
                                var versionParts = ClientVersion.Split('.');
                                if (versionParts.Length >= 3)
                                {
                                    ResModsVersion = string.Format("{0}.{1}.{2}", versionParts[0], versionParts[1], versionParts[2]);

                                    string resModsPath = Path.Combine(ClientPath, "res_mods");
                                    var di = new DirectoryInfo(resModsPath);
                                    if (di.Exists)
                                    {
                                        DirectoryInfo lastVersionDir = di.GetDirectories(ResModsVersion + "*", SearchOption.TopDirectoryOnly).OrderBy(dir => dir.CreationTime).LastOrDefault();
                                        if (lastVersionDir != null)
                                        {
                                            ResModsVersion = lastVersionDir.Name;
                                        }
                                    }
                                }
                            }

                            xNode = xDoc.DocumentElement.SelectSingleNode("//supported_langs");
                            if (xNode != null)
                            {
                                SupportedLangs = xNode.InnerText;
                                // Here the KR test has no zh_sg exclusion, so a list containing
                                // both "ko" and "zh_sg" becomes KR, not ASIA.
                                if (xNode.InnerText.Contains("ru"))
                                {
                                    ClientRegion = "RU";
                                }
                                else if (xNode.InnerText.Contains("ro"))
                                {
                                    ClientRegion = "EU";
                                }
                                else if (xNode.InnerText.Contains("es_ar"))
                                {
                                    ClientRegion = "NA";
                                }
                                else if (xNode.InnerText.Contains("ko"))
                                {
                                    ClientRegion = "KR";
                                }
                                else if (xNode.InnerText.Contains("zh_sg"))
                                {
                                    ClientRegion = "ASIA";
                                }
                            }
                        }
                        else if (ClienName.Equals("WorldOfWarships"))
                        {
                            if (string.IsNullOrEmpty(ResModsVersion))
                            {
                                var versionParts = ClientVersion.Split('.');
                                if (versionParts.Length >= 3)
                                {
                                    // The res_mods prefix is built the same way as for wowp: the
                                    // first three dot-separated parts of ClientVersion.
                                    ResModsVersion = string.Format("{0}.{1}.{2}", versionParts[0], versionParts[1], versionParts[2]);

                                    string resModsPath = Path.Combine(ClientPath, "res_mods");
                                    var di = new DirectoryInfo(resModsPath);
                                    if (di.Exists)
                                    {
                                        DirectoryInfo lastVersionDir = di.GetDirectories(ResModsVersion + "*", SearchOption.TopDirectoryOnly).OrderBy(dir => dir.CreationTime).LastOrDefault();
                                        if (lastVersionDir != null)
                                        {
                                            ResModsVersion = lastVersionDir.Name;
                                        }
                                    }
                                }
                            }

                            xNode = xDoc.DocumentElement.SelectSingleNode("//supported_langs");
                            if (xNode != null)
                            {
                                SupportedLangs = xNode.InnerText;
                                // For wows, EU needs both "pl" and "de", NA is detected by
                                // "es_mx", and ASIA by "ja". A list holding only one of pl or de
                                // does not become EU.
                                if (xNode.InnerText.Contains("ru"))
                                {
                                    ClientRegion = "RU";
                                }
                                else if (xNode.InnerText.Contains("pl") && xNode.InnerText.Contains("de"))
                                {
                                    ClientRegion = "EU";
                                }
                                else if (xNode.InnerText.Contains("es_mx"))
                                {
                                    ClientRegion = "NA";
                                }
                                else if (xNode.InnerText.Contains("ko"))
                                {
                                    ClientRegion = "KR";
                                }
                                else if (xNode.InnerText.Contains("ja"))
                                {
                                    ClientRegion = "ASIA";
                                }
                            }
                        }

                        // A missing launcher_ver leaves LauncherVersion "unknown", which alone
                        // makes ClientIsValid false.
                        xNode = xDoc.DocumentElement.SelectSingleNode("//launcher_ver");
                        if (xNode != null)
                        {
                            LauncherVersion = xNode.InnerText;
                        }

                        // A missing node gives "-" rather than "unknown". It can then equal the
                        // "-" etalon that DownloadEtalonInfoForClient sets for client kinds
                        // without this part.
                        xNode = xDoc.DocumentElement.SelectSingleNode("//sdcontent_ver");
                        if (xNode != null)
                        {
                            SdcontentVersion = xNode.InnerText;
                        }
                        else
                        {
                            SdcontentVersion = "-";
                        }

                        xNode = xDoc.DocumentElement.SelectSingleNode("//hdcontent_ver");
                        if (xNode != null)
                        {
                            HdcontentVersion = xNode.InnerText;
                        }
                        else
                        {
                            HdcontentVersion = "-";
                        }

                        xNode = xDoc.DocumentElement.SelectSingleNode("//lang");
                        if (xNode != null)
                        {
                            LocaleLang = xNode.InnerText;
                        }

                        // Read again for every client kind, so SupportedLangs ends up as this
                        // node's text whichever branch ran above.
                        xNode = xDoc.DocumentElement.SelectSingleNode("//supported_langs");
                        if (xNode != null)
                        {
                            SupportedLangs = xNode.InnerText;
                        }

                        // The locale version is upper-cased, and ClientIsValid compares it to
                        // LocaleEtalonVersion with case-sensitive equality. If neither locale_ver
                        // nor content_ver exists, it stays "unknown".
                        xNode = xDoc.DocumentElement.SelectSingleNode("//locale_ver");
                        if (xNode != null)
                        {
                            LocaleVersion = xNode.InnerText.ToUpper();
                        }
                        else
                        {
                            xNode = xDoc.DocumentElement.SelectSingleNode("//content_ver");
                            if (xNode != null)
                            {
                                LocaleVersion = xNode.InnerText.ToUpper();
                            }
                        }

                        // Only the first item is used. Without it UpdateHost stays empty, and that
                        // empty value is what the update-service requests receive.
                        xNode = xDoc.DocumentElement.SelectSingleNode("//patch_info_urls//item");
                        if (xNode != null)
                        {
                            UpdateHost = xNode.InnerText;
                        }
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show("Ошибка при загрузке данных о выбранном клиенте игры: " + exception.Message);
                    }
                }
            }

            // Read whether or not a client was detected. As with the launcher config, a malformed
            // file throws from Load, while errors during node lookup are ignored.
            if (File.Exists(ClientPath + "\\app_type.xml"))
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.Load(ClientPath + "\\app_type.xml");

                if (xDoc.DocumentElement != null)
                {
                    try
                    {
                        XmlNode xNode = xDoc.DocumentElement.SelectSingleNode("//app_type");

                        if (xNode != null)
                        {
                            ClientAppType = xNode.InnerText;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Resets the etalon fields, package links and package list, then queries the update
        /// service part by part according to ClienName. A null single response marks that part
        /// "error". Parts a client kind lacks are set to "-". Chained lookups that get no response
        /// at all leave the version "unknown" instead of "error".
        /// </summary>
        public void DownloadEtalonInfoForClient()
        {
            LauncherEtalonVersion = "unknown";
            ClientEtalonVersion = "unknown";
            LocaleEtalonVersion = "unknown";
            SdcontentEtalonVersion = "unknown";
            HdcontentEtalonVersion = "unknown";

            etalonClientInfo = null;
            etalonLocaleInfo = null;
            etalonHdContentInfo = null;
            etalonSdContentInfo = null;
            etalonLauncherInfo = null;
            ClientPKGListLink = "unknown";
            SdcontentPKGListLink = "unknown";
            HdcontentPKGListLink = "unknown";
            PkgFileList = new List<ClientFileInfo>();

            try
            {
                PatchResponse returnValue;
                if (ClienName.Equals("WorldOfTanks"))
                {
                    // A single request starting from version "0.001". The response's VersionTo is
                    // taken as the etalon client version.
                    returnValue = GetClientPatchResponse(UpdateHost, "0.001");
                    if (returnValue != null)
                    {
                        etalonClientInfo = returnValue;
                        ClientEtalonVersion = returnValue.VersionTo;
                    }
                    else
                    {
                        ClientEtalonVersion = "error";
                    }

                    // GetLocaleInfo shows its own message box on failure, because showErrorMessage
                    // defaults to true. This code only records "error".
                    returnValue = GetLocaleInfo(UpdateHost, LocaleLang, "locale");
                    if (returnValue != null)
                    {
                        etalonLocaleInfo = returnValue;
                        LocaleEtalonVersion = etalonLocaleInfo.VersionTo;
                    }
                    else
                    {
                        LocaleEtalonVersion = "error";
                    }

                    returnValue = GetHdContentInfo(UpdateHost);
                    if (returnValue != null)
                    {
                        etalonHdContentInfo = returnValue;
                        HdcontentEtalonVersion = returnValue.VersionTo;
                    }
                    else
                    {
                        HdcontentEtalonVersion = "error";
                    }

                    returnValue = GetSdContentInfo(UpdateHost, "0.001");
                    if (returnValue != null)
                    {
                        etalonSdContentInfo = returnValue;
                        SdcontentEtalonVersion = returnValue.VersionTo;
                    }
                    else
                    {
                        SdcontentEtalonVersion = "error";
                    }

                    // Walks the launcher chain: each response's VersionTo becomes the next
                    // request's version, until a response is null or has no VersionTo. For
                    // example, 0.001→A, A→B, B→none gives etalon B after three requests, with a 20
                    // ms pause after each.
                    string launcherChainVersion = "0.001";
                    do
                    {
                        returnValue = GetLauncherInfo(UpdateHost, LocaleLang, launcherChainVersion);
                        if (returnValue != null && returnValue.VersionTo != null)
                        {
                            etalonLauncherInfo = returnValue;
                            LauncherEtalonVersion = returnValue.VersionTo;
                            launcherChainVersion = returnValue.VersionTo;
                        }
                        System.Threading.Thread.Sleep(20);
                    } while (returnValue != null && returnValue.VersionTo != null);
                }
                else if (ClienName.Equals("WorldOfWarplanes"))
                {
                    returnValue = GetClientPatchResponse(UpdateHost, "0.001");
                    if (returnValue != null)
                    {
                        etalonClientInfo = returnValue;
                        ClientEtalonVersion = returnValue.VersionTo;
                    }
                    else
                    {
                        ClientEtalonVersion = "error";
                    }

                    // For wowp the locale part is requested with target "content" instead of
                    // "locale".
                    returnValue = GetLocaleInfo(UpdateHost, LocaleLang, "content");
                    if (returnValue != null)
                    {
                        etalonLocaleInfo = returnValue;
                        LocaleEtalonVersion = etalonLocaleInfo.VersionTo;
                    }
                    else
                    {
                        LocaleEtalonVersion = "error";
                    }

                    returnValue = GetHdContentInfo(UpdateHost);
                    if (returnValue != null)
                    {
                        etalonHdContentInfo = returnValue;
                        HdcontentEtalonVersion = returnValue.VersionTo;
                    }
                    else
                    {
                        HdcontentEtalonVersion = "error";
                    }

                    string launcherChainVersion = "0.001";
                    do
                    {
                        returnValue = GetLauncherInfo(UpdateHost, LocaleLang, launcherChainVersion);
                        if (returnValue != null && returnValue.VersionTo != null)
                        {
                            etalonLauncherInfo = returnValue;
                            LauncherEtalonVersion = returnValue.VersionTo;
                            launcherChainVersion = returnValue.VersionTo;
                        }
                        System.Threading.Thread.Sleep(20);
                    } while (returnValue != null && returnValue.VersionTo != null);

                    // wowp has no sdcontent part, so "-" matches the "-" local value produced when
                    // the config lacks sdcontent_ver.
                    SdcontentEtalonVersion = "-";
                }
                else if (ClienName.Equals("WorldOfWarships"))
                {
                    // For wows the client version is also followed through the chain, not taken
                    // from one response. The last response with a VersionTo becomes
                    // etalonClientInfo.
                    string clientChainVersion = "0.001";
                    do
                    {
                        returnValue = GetClientPatchResponse(UpdateHost, clientChainVersion);
                        if (returnValue != null && returnValue.VersionTo != null)
                        {
                            etalonClientInfo = returnValue;
                            ClientEtalonVersion = returnValue.VersionTo;
                            clientChainVersion = returnValue.VersionTo;
                        }
                        System.Threading.Thread.Sleep(20);
                    } while (returnValue != null && returnValue.VersionTo != null);

                    returnValue = GetLocaleInfo(UpdateHost, LocaleLang, "locale");
                    if (returnValue != null)
                    {
                        etalonLocaleInfo = returnValue;
                        LocaleEtalonVersion = etalonLocaleInfo.VersionTo;
                    }
                    else
                    {
                        LocaleEtalonVersion = "error";
                    }

                    // The sdcontent chain is walked the same way as the client chain. The start
                    // version "0.001" is passed as SdContentVer.
                    string sdContentChainVersion = "0.001";
                    do
                    {
                        returnValue = GetSdContentInfo(UpdateHost, sdContentChainVersion);
                        if (returnValue != null && returnValue.VersionTo != null)
                        {
                            etalonSdContentInfo = returnValue;
                            SdcontentEtalonVersion = returnValue.VersionTo;
                            sdContentChainVersion = returnValue.VersionTo;
                        }
                        System.Threading.Thread.Sleep(20);
                    } while (returnValue != null && returnValue.VersionTo != null);

                    string launcherChainVersion = "0.001";
                    do
                    {
                        returnValue = GetLauncherInfo(UpdateHost, LocaleLang, launcherChainVersion);
                        if (returnValue != null && returnValue.VersionTo != null)
                        {
                            etalonLauncherInfo = returnValue;
                            LauncherEtalonVersion = returnValue.VersionTo;
                            launcherChainVersion = returnValue.VersionTo;
                        }
                        System.Threading.Thread.Sleep(20);
                    } while (returnValue != null && returnValue.VersionTo != null);

                    // wows has no hdcontent part, so "-" is set here to match the local "-" from a
                    // config without hdcontent_ver.
                    HdcontentEtalonVersion = "-";
                }
            }
            catch (Exception exception)
            {
                // The per-part helpers catch their own exceptions. This handler covers anything
                // else, and values set before the failure are kept.
                MessageBox.Show("Ошибка во время загрузи информации о эталонном клиенте: " + exception.Message);
            }
        }

        /// <summary>
        /// Builds a protocol-4 request for target "client" and returns the service's response. Any
        /// exception gives null, and a message box is shown unless showErrorMessage is false.
        /// </summary>
        public PatchResponse GetClientPatchResponse(string updateHost, string clientVer, bool showErrorMessage = true)
        {
            try
            {
                var pr = new PatchRequest()
                {
                    Url = updateHost,
                    Target = "client",
                    ClientVer = clientVer,
                    ProtocolVer = "4"
                };

                var wus = new WgUpdateService(pr);
                return wus.GetPatchResponce();
            }
            catch (Exception exception)
            {
                if (showErrorMessage)
                {
                    MessageBox.Show("Ошибка при получении версии клиента с сервера обновлений: " + exception.Message);
                }
                return null;
            }
        }
        /// <summary>
        /// The caller chooses the target ("locale" or "content"). The content version sent is fixed
        /// at "0.001", so the result does not depend on the installed locale version.
        /// </summary>
        public PatchResponse GetLocaleInfo(string updateHost, string localeLang, string target, bool showErrorMessage = true)
        {
            try
            {
                var pr = new PatchRequest()
                {
                    Url = updateHost,
                    Target = target,
                    ContentLang = localeLang,
                    ContentVer = "0.001",
                    ProtocolVer = "4"
                };

                var wus = new WgUpdateService(pr);
                return wus.GetPatchResponce();
            }
            catch (Exception exception)
            {
                if (showErrorMessage)
                {
                    MessageBox.Show("Ошибка при получении версии локали клиента игры с сервера обновлений: " + exception.Message);
                }
                return null;
            }
        }
        /// <summary>
        /// Sends the given version as SdContentVer. This lets DownloadEtalonInfoForClient walk the
        /// sdcontent chain by feeding each VersionTo back in.
        /// </summary>
        public PatchResponse GetSdContentInfo(string updateHost, string sdContentVer, bool showErrorMessage = true)
        {
            try
            {
                var pr = new PatchRequest()
                {
                    Url = updateHost,
                    Target = "sdcontent",
                    SdContentVer = sdContentVer,
                    ProtocolVer = "4"
                };

                var wus = new WgUpdateService(pr);
                return wus.GetPatchResponce();
            }
            catch (Exception exception)
            {
                if (showErrorMessage)
                {
                    MessageBox.Show("Ошибка при получении версии sdcontent с сервера обновлений: " + exception.Message);
                }
                return null;
            }
        }
        /// <summary>
        /// The hdcontent version sent is fixed at "0.001", so only one step is asked for.
        /// </summary>
        public PatchResponse GetHdContentInfo(string updateHost, bool showErrorMessage = true)
        {
            try
            {
                var pr = new PatchRequest()
                {
                    Url = updateHost,
                    Target = "hdcontent",
                    HdContentVer = "0.001",
                    ProtocolVer = "4"
                };

                var wus = new WgUpdateService(pr);
                return wus.GetPatchResponce();
            }
            catch (Exception exception)
            {
                if (showErrorMessage)
                {
                    MessageBox.Show("Ошибка при получении версии hdcontent с сервера обновлений: " + exception.Message);
                }
                return null;
            }
        }
        /// <summary>
        /// Same request shape with target "udsound". Nothing in this class calls it.
        /// </summary>
        public PatchResponse GetUdSoundInfo(string updateHost, string udSoundVer, bool showErrorMessage = true)
        {
            try
            {
                var pr = new PatchRequest()
                {
                    Url = updateHost,
                    Target = "udsound",
                    UdSoundVer = udSoundVer,
                    ProtocolVer = "4"
                };

                var wus = new WgUpdateService(pr);
                return wus.GetPatchResponce();
            }
            catch (Exception exception)
            {
                if (showErrorMessage)
                {
                    MessageBox.Show("Ошибка при получении версии udsound с сервера обновлений: " + exception.Message);
                }
                return null;
            }
        }
        /// <summary>
        /// Lang and LauncherVer are both sent. The launcher chain loop in
        /// DownloadEtalonInfoForClient passes each previous VersionTo as version.
        /// </summary>
        public PatchResponse GetLauncherInfo(string updateHost, string localeLang, string version, bool showErrorMessage = true)
        {
            try
            {
                var pr = new PatchRequest()
                {
                    Url = updateHost,
                    Target = "launcher",
                    Lang = localeLang,
                    LauncherVer = version,
                    ProtocolVer = "4"
                };

                var wus = new WgUpdateService(pr);
                return wus.GetPatchResponce();
            }
            catch (Exception exception)
            {
                if (showErrorMessage)
                {
                    MessageBox.Show("Ошибка при получении версии лончера с сервера обновлений: " + exception.Message);
                }
                return null;
            }
        }

        /// <summary>
        /// Two service calls in sequence. The metadata response supplies the metadata version,
        /// chain id and app id for the patches-chain request, and the installation id is sent as
        /// "0". From the returned patches, the newest Version_to is picked per part. Parts with no
        /// patch leave that GameVersion property at its default. Any exception, including a null
        /// response, ends in null.
        /// </summary>
        public GameVersion GetGameVersionFromEVRETIA(string updateHost, string chainId, string guid, string clientType, string lang, string clientVersion, string localeVersion, string sdcontentVersion, string hdcontentVersion, string udsoundVersion, string tmVersion, string wwlocaleVersion, string metadataProtocolVers, string patchChainProtocolVers, bool showErrorMessage = false)
        {
            var returnValue = new GameVersion();

            try
            {
                var evretia = new EVRETIA.EVRETIAUpdateService();

                var metadataRequest = new MetadataRequest()
                {
                    Url = updateHost,
                    ChainId = chainId,
                    Guid = guid,
                    ProtocolVersion = metadataProtocolVers
                };

                var metadata = evretia.GetMetadataResponse(metadataRequest);

                var patchChainRequest = new PatchesChainRequest()
                {
                    Url = updateHost,
                    ProtocolVersion = patchChainProtocolVers,
                    ClientType = clientType,
                    Lang = lang,
                    MetadataVersion = metadata.Metadata_version,
                    MetadataProtocolVersion = metadataProtocolVers,
                    ChainId = metadata.Chain_id,
                    InstallationId = "0",
                    ClientCurrentVersion = clientVersion,
                    HdcontentCurrentVersion = hdcontentVersion,
                    UdSoundCurrentVersion = udsoundVersion,
                    LocaleCurrentVersion = localeVersion,
                    SdcontentCurrentVersion = sdcontentVersion,
                    TmCurrentVersion = tmVersion,
                    WwlocaleCurrentVersion = wwlocaleVersion,
                    GameId = metadata.App_id
                };

                var patchesChain = evretia.GetPatchesChainResponse(patchChainRequest);

                // Sorting by length and then by text makes longer version strings count as newer.
                // For example, with "9" and "10", "10" is chosen, whereas plain string order would
                // choose "9". Strings of equal length compare by character.
                var client = patchesChain.Patches_chain.Patch.Where(item => item.Part.Equals("client")).OrderBy(file => file.Version_to.Length).ThenBy(c => c.Version_to).LastOrDefault();
                if (client != null)
                {
                    returnValue.Client = client.Version_to;
                }

                var locale = patchesChain.Patches_chain.Patch.Where(item => item.Part.Equals("locale")).OrderBy(file => file.Version_to.Length).ThenBy(c => c.Version_to).LastOrDefault();
                if (locale != null)
                {
                    returnValue.Locale = locale.Version_to;
                }

                var sdcontent = patchesChain.Patches_chain.Patch.Where(item => item.Part.Equals("sdcontent")).OrderBy(file => file.Version_to.Length).ThenBy(c => c.Version_to).LastOrDefault();
                if (sdcontent != null)
                {
                    returnValue.Sdcontent = sdcontent.Version_to;
                }

                var hdcontent = patchesChain.Patches_chain.Patch.Where(item => item.Part.Equals("hdcontent")).OrderBy(file => file.Version_to.Length).ThenBy(c => c.Version_to).LastOrDefault();
                if (hdcontent != null)
                {
                    returnValue.Hdcontent = hdcontent.Version_to;
                }

                var udsound = patchesChain.Patches_chain.Patch.Where(item => item.Part.Equals("udsound")).OrderBy(file => file.Version_to.Length).ThenBy(c => c.Version_to).LastOrDefault();
                if (udsound != null)
                {
                    returnValue.UdSound = udsound.Version_to;
                }

                var tm = patchesChain.Patches_chain.Patch.Where(item => item.Part.Equals("tm")).OrderBy(file => file.Version_to.Length).ThenBy(c => c.Version_to).LastOrDefault();
                if (tm != null)
                {
                    returnValue.Tm = tm.Version_to;
                }

                var wwlocale = patchesChain.Patches_chain.Patch.Where(item => item.Part.Equals("wwlocale")).OrderBy(file => file.Version_to.Length).ThenBy(c => c.Version_to).LastOrDefault();
                if (wwlocale != null)
                {
                    returnValue.Wwlocale = wwlocale.Version_to;
                }

                // The requested language is copied only when non-empty, so an empty lang leaves
                // LocaleLang at the GameVersion default.
                if (!string.IsNullOrEmpty(lang))
                {
                    returnValue.LocaleLang = lang;
                }

                return returnValue;
            }
            catch (Exception exception)
            {
                // showErrorMessage defaults to false here, so by default failures only reach the
                // log file and the null return.
                if (showErrorMessage)
                {
                    MessageBox.Show("Ошибка при получении версий для клиента с сервера обновлений: " + exception.Message);
                }
                // Every failure is appended to TalnoNorError.log next to the executable as "time -
                // text: message|stacktrace", even when no message box is shown. Null is returned.
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка при получении версий для клиента с сервера обновлений: {1}" + Environment.NewLine, DateTime.Now.ToString(), exception.Message + "|" + exception.StackTrace));
                }
                catch (Exception) { }
                return null;
            }
        }

        /// <summary>
        /// Same two-step flow as GetGameVersionFromEVRETIA, but with no udsound version. It uses
        /// the service's WoWP patches-chain call, and the locale value comes from patches of part
        /// "content".
        /// </summary>
        public GameVersion GetGameVersionFromEVRETIAForWoWP(string updateHost, string chainId, string guid, string clientType, string lang, string clientVersion, string localeVersion, string sdcontentVersion, string hdcontentVersion, string tmVersion, string wwlocaleVersion, string metadataProtocolVers, string patchChainProtocolVers, bool showErrorMessage = false)
        {
            var returnValue = new GameVersion();
            try
            {
                var evretia = new EVRETIA.EVRETIAUpdateService();

                var metadataRequest = new MetadataRequest()
                {
                    Url = updateHost,
                    ChainId = chainId,
                    Guid = guid,
                    ProtocolVersion = metadataProtocolVers
                };

                var metadata = evretia.GetMetadataResponse(metadataRequest);

                var patchChainRequest = new PatchesChainRequest()
                {
                    Url = updateHost,
                    ProtocolVersion = patchChainProtocolVers,
                    ClientType = clientType,
                    Lang = lang,
                    MetadataVersion = metadata.Metadata_version,
                    MetadataProtocolVersion = metadataProtocolVers,
                    ChainId = metadata.Chain_id,
                    InstallationId = "0",
                    ClientCurrentVersion = clientVersion,
                    HdcontentCurrentVersion = hdcontentVersion,
                    LocaleCurrentVersion = localeVersion,
                    SdcontentCurrentVersion = sdcontentVersion,
                    TmCurrentVersion = tmVersion,
                    WwlocaleCurrentVersion = wwlocaleVersion,
                    GameId = metadata.App_id
                };

                var patchesChain = evretia.GetPatchesChainResponseForWoWP(patchChainRequest);

                var client = patchesChain.Patches_chain.Patch.Where(item => item.Part.Equals("client")).OrderBy(file => file.Version_to.Length).ThenBy(c => c.Version_to).LastOrDefault();
                if (client != null)
                {
                    returnValue.Client = client.Version_to;
                }

                // The locale value is taken from patches named "content", matching the "content"
                // target used for wowp in DownloadEtalonInfoForClient.
                var locale = patchesChain.Patches_chain.Patch.Where(item => item.Part.Equals("content")).OrderBy(file => file.Version_to.Length).ThenBy(c => c.Version_to).LastOrDefault();
                if (locale != null)
                {
                    returnValue.Locale = locale.Version_to;
                }

                var sdcontent = patchesChain.Patches_chain.Patch.Where(item => item.Part.Equals("sdcontent")).OrderBy(file => file.Version_to.Length).ThenBy(c => c.Version_to).LastOrDefault();
                if (sdcontent != null)
                {
                    returnValue.Sdcontent = sdcontent.Version_to;
                }

                var hdcontent = patchesChain.Patches_chain.Patch.Where(item => item.Part.Equals("hdcontent")).OrderBy(file => file.Version_to.Length).ThenBy(c => c.Version_to).LastOrDefault();
                if (hdcontent != null)
                {
                    returnValue.Hdcontent = hdcontent.Version_to;
                }

                var tm = patchesChain.Patches_chain.Patch.Where(item => item.Part.Equals("tm")).OrderBy(file => file.Version_to.Length).ThenBy(c => c.Version_to).LastOrDefault();
                if (tm != null)
                {
                    returnValue.Tm = tm.Version_to;
                }

                var wwlocale = patchesChain.Patches_chain.Patch.Where(item => item.Part.Equals("wwlocale")).OrderBy(file => file.Version_to.Length).ThenBy(c => c.Version_to).LastOrDefault();
                if (wwlocale != null)
                {
                    returnValue.Wwlocale = wwlocale.Version_to;
                }

                if (!string.IsNullOrEmpty(lang))
                {
                    returnValue.LocaleLang = lang;
                }

                return returnValue;
            }
            catch (Exception exception)
            {
                if (showErrorMessage)
                {
                    MessageBox.Show("Ошибка при получении версий для клиента с сервера обновлений: " + exception.Message);
                }
                // Failures are logged to the same file in the same format as the EVRETIA variant.
                // An error while writing the log is swallowed so that null is still returned.
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка при получении версий для клиента с сервера обновлений: {1}" + Environment.NewLine, DateTime.Now.ToString(), exception.Message + "|" + exception.StackTrace));
                }
                catch (Exception) { }
                return null;
            }
        }

        /// <summary>
        /// Derives a client name token from the path segment before "references". It uses that
        /// token to turn the torrent URL into a base HTTP folder, then lists every file in the
        /// torrent's info dictionary with its sha1 hash, length, relative path and download URL.
        /// Errors are not caught, so a bad URL or an unreadable torrent throws.
        /// </summary>
        public List<ClientFileInfo> GetFilesInfoFromTorrent(string torrentUrl)
        {
            List<ClientFileInfo> fInfoList = new List<ClientFileInfo>();

            Uri uri = new Uri(torrentUrl);
            string cName = string.Empty;
            int refIndex = uri.LocalPath.IndexOf("references", StringComparison.CurrentCulture);
            if (refIndex >= 0)
            {
                // For a local path "/abc/references/x.abc_1.torrent", the text before "references"
                // is "/abc/". Removing slashes gives "abc", and the two fixed tokens are also
                // removed if present. Without "references" the token stays empty.
                cName = uri.LocalPath.Substring(0, refIndex).Replace("/", "").Replace("projectsST22", "").Replace("projectsPT", "");
            }

            // Continuing the example, ".torrent" becomes "/" and ".abc_" becomes "_", so the base
            // ends in "/references/x_1/". One more fixed token is collapsed the same way. The
            // trailing slash makes relative file paths append to this folder rather than replace
            // its last segment.
            Uri httpFileUri = new Uri(torrentUrl.Replace(".torrent", "/").Replace("." + cName + "_", "_").Replace("wowp.ww_", "wowp_"));

            TorrentReader torrentReader = new TorrentReader();
            torrentReader.ReadFromLink(torrentUrl);

            // Expects the multi-file torrent layout. A missing "info" or "files" key throws
            // KeyNotFoundException, and entries whose path list is empty are skipped.
            var info = torrentReader.Dict["info"] as Dictionary<string, object>;
            var files = info["files"] as List<object>;

            foreach (Dictionary<string, object> f in files)
            {
                var pathSegments = f["path"] as List<object>;
                if (pathSegments != null && pathSegments.Count > 0)
                {
                    string filePath = Path.Combine(pathSegments.Select(s => s.ToString()).ToArray());
                    Uri httpUri = new Uri(httpFileUri, filePath);

                    // The hash comes from the entry's "sha1" key and the size from "length". An
                    // entry lacking either key throws, which aborts the whole listing.
                    fInfoList.Add(new ClientFileInfo() { FileHash = f["sha1"].ToString(), Size = Convert.ToInt64(f["length"]), FilePath = filePath, Http = httpUri.OriginalString });
                }
            }
            return fInfoList;
        }
    }
}
