/*
 * Builds the reference file lists for a client check from update-server torrents, in place of the
 * direct download. The integrity-check request carries the reference versions of the client and of
 * each content part. Each torrent in the response is read through ClientManager: files of a
 * "locale" or "content" part go to the locale list, and all other files go to the client list.
 * Both lists then lose the files that match the restrict list for the client type. The client list
 * also loses paths already in the locale list, and the app type trims it further. On success the
 * method moves the check's progress and switches local hashing to SHA1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using TalnoNor.EVRETIA;
using TalnoNor.EVRETIA.Requests;
using TalnoNor.EVRETIA.Responses;
using TalnoNor.Localization;
using TalnoNor.Manager;
using TalnoNor.Model.Client;

namespace TalnoNor.Client.Model
{
    public partial class ClientInfo
    {
        /// <summary>
        /// Fills the reference file lists from the torrents that the update server's integrity
        /// check names for the reference versions, with the files' SHA1 hashes. Returns false when
        /// the server names no torrent or one can't be read, so that the direct download runs; also
        /// for a sandbox tanks client, whose list of sandbox files only the direct download loads.
        /// </summary>
        private bool DownloadTorrentEtalonClientDataForClientEVRETIA(CancellationToken cancelToken)
        {
            // Any of these conditions sends the caller to the direct download before a request is
            // made.
            if (cancelToken.IsCancellationRequested || _etalonClientInfo == null || (AppType != null && AppType.Equals("sandbox") && ClientType == ClientType.WorldOfTanks))
                return false;

            try
            {
                var request = new IntegrityCheckRequest()
                {
                    Url = UpdateHost,
                    GameId = GameId,
                    ClientCheckVersion = _etalonClientInfo.VersionTo,
                    LocaleCheckVersion = _etalonLocalizationInfo != null ? _etalonLocalizationInfo.VersionTo : null,
                    LocaleLang = ClientLang,
                    SdcontentCheckVersion = SdContentEtalonVersion,
                    HdcontentCheckVersion = HdContentEtalonVersion,
                    UdSoundCheckVersion = UdSoundEtalonVersion,
                    TmCheckVersion = TmEtalonVersion,
                    WwlocaleCheckVersion = WwlocaleEtalonVersion
                };
                IntegrityCheckResponse response = new EVRETIAUpdateService().GetIntegrityCheckResponse(request);
                // A response without torrents counts the same as a failed request.
                if (response == null || response.Torrents == null || response.Torrents.Torrent == null || response.Torrents.Torrent.Count == 0)
                    return false;

                var manager = new ClientManager();
                var clientFiles = new List<ClientFileInfo>();
                var localeFiles = new List<ClientFileInfo>();
                foreach (Torrent torrent in response.Torrents.Torrent)
                {
                    // A torrent with no file links adds nothing. The token is checked before each
                    // link because each link is read separately.
                    foreach (string link in torrent.File ?? new List<string>())
                    {
                        if (cancelToken.IsCancellationRequested)
                            return false;
                        (torrent.Part == "locale" || torrent.Part == "content" ? localeFiles : clientFiles).AddRange(manager.GetFilesInfoFromTorrent(link));
                    }
                }

                try
                {
                    // The address is the format string filled with the enum name of the client
                    // type, such as WorldOfTanks. It is read as an XML-serialized list of strings.
                    using (XmlReader fileReader = XmlReader.Create(String.Format(RestrictFilesLinkFormatString, ClientType)))
                    {
                        _restrictFiles = (List<String>)new XmlSerializer(typeof(List<String>)).Deserialize(fileReader);
                    }
                }
                catch (Exception ex)
                {
                    // A missing or unreadable restrict list is not fatal. With an empty list no
                    // file is filtered out, and the error is only logged.
                    _restrictFiles = new List<String>();
                    Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_Error_Occured_Rescript_Files_Loaded"), ClientType) + ex.Message, false);
                }

                // A file is restricted when its path contains any restrict entry, ignoring case.
                // For example, an entry "replays" drops "res/Replays/a.dat".
                Func<ClientFileInfo, bool> notRestricted = item => _restrictFiles.FirstOrDefault(restrict => item.FilePath.ToLower().Contains(restrict.ToLower())) == null;
                _etalonLocalesFileInfos = localeFiles.Where(notRestricted).ToList();
                _etalonLauncherFileInfos = new List<ClientFileInfo>();
                _etalonFileInfosWithoutFilter = clientFiles;
                // A client file whose path equals a locale file's path, ignoring case, is kept
                // only in the locale list.
                _etalonFileInfos = clientFiles.Where(notRestricted).Where(item => _etalonLocalesFileInfos.FirstOrDefault(locale => locale.FilePath.ToLower().Equals(item.FilePath.ToLower())) == null).ToList();
                // The same app-type rules as the direct download: "sd" has no HD packages, and
                // "sandbox" keeps only the .pkg files of its list.
                if (AppType != null && AppType.Equals("sd"))
                    _etalonFileInfos.RemoveAll(item => item.FilePath.ToLower().Contains("_hd.pkg") || item.FilePath.ToLower().Contains("_hd-part1.pkg") || item.FilePath.ToLower().Contains("_hd-part2.pkg"));
                else if (AppType != null && AppType.Equals("sandbox"))
                    _etalonFileInfos.RemoveAll(item => item.FilePath.ToLower().EndsWith(".pkg") && _sandboxFiles.FirstOrDefault(sandbox => item.FilePath.ToLower().Contains(sandbox.ToLower())) == null);
                Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_Loaded_Info_For_Etalon_Client"), _etalonFileInfos.Count), false);

                // Adds this step's configured share to the progress, or 1.0 when ProcessPercent
                // has no entry for it.
                ViewClientCheckInfo.ProgressValue += Logging.ProcessPercent.ContainsKey("DownloadEtalonClientData") ? Logging.ProcessPercent["DownloadEtalonClientData"] : 1.0;
                // The torrents give SHA1 hashes, so the local files are hashed the same way.
                _hashMetod = HashMetod.SHA1;
                return true;
            }
            catch (Exception ex)
            {
                // A failed request or torrent read ends up here, is logged, and returns false.
                Logging.LogAction(LogFile, String.Format(LocalizationManager.GetLocalizedString("Message_Error"), ex.Message), false);
                return false;
            }
        }
    }
}
