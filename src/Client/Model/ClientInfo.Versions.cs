/*
 * Compares a local game client's versions against reference ("etalon") versions.
 * DownloadEtalonInfoForClientSteam reads an XML version document into SteamVersion and stores its
 * Client and Locale values in _etalonClientInfo and _etalonLocalizationInfo. CheckClientVersions
 * and CheckClientVersionsSteam then compare clientVersion with _etalonClientInfo.VersionTo, so
 * they depend on the download having filled that field first. Every method returns false on
 * cancellation or failure, reporting through SetThreadInterrupted, the log, or both. On success
 * each one adds a step to viewClientCheckInfo.ProgressValue, taken from Logging.ProcessPercent
 * under the method's key or 1.0 when the key is absent.
 */
using System;
using System.Windows;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Management;
using System.Windows.Threading;
using System.Security.Cryptography;
using System.Threading;

using WGDevTools.model;

using WGUpdateServiceApi;
using WGUpdateServiceApi.model;

using TalnoNor.Model.Client;
using TalnoNor.Localization;
using TalnoNor.Manager;
using TalnoNor.Model;

namespace TalnoNor.Client.Model
{
    public partial class ClientInfo : ViewModelNotify, ICloneable
    {
		/// <summary>
		/// Fills the etalon fields only when ClientRegion is "Steam" and ClientType is Warships,
		/// Warplanes or Wotblitz. For any other region or type, neither field is set, yet the
		/// method still returns true and advances progress.
		/// </summary>
		private bool DownloadEtalonInfoForClientSteam(CancellationToken cancelToken)
		{
		    // Cancellation is checked only here, so a cancel requested during the download is not
		    // seen by this method.
		    if (cancelToken.IsCancellationRequested) { return false; }

		    Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Load_Etalon_Client_Info"), false,
		        ViewClientCheckInfo);
		    try
		    {
		        // _gameVers is cleared on every path that gets past the cancellation check,
		        // including paths that later fail.
		        _gameVers = null;

		        // Warships and Warplanes share this branch, and the Wotblitz branch below repeats
		        // the same steps.
		        if (ClientType == ClientType.WorldOfWarships || ClientType == ClientType.WorldOfWarplanes)
		        {
		            // The comparison is exact and case-sensitive. A null ClientRegion throws here
		            // and is handled by the outer catch.
		            if (ClientRegion.Equals("Steam"))
		            {
		                SteamVersion sVers = null;
		                try
		                {
                            // The format string receives ClientType and ClientRegion as its two
                            // arguments, and the enum argument is formatted by its member name.
                            var versionLink = string.Format(SupertestVerLinkFormatString, ClientType, ClientRegion);
                            // XmlReader.Create treats the string as a URI. The using block
                            // disposes the reader even when deserialization throws.
                            using (XmlReader vLink = XmlReader.Create(versionLink))
                            {
                                XmlSerializer xmls = new XmlSerializer(typeof(SteamVersion));
                                sVers = (SteamVersion)xmls.Deserialize(vLink);
                            }
                        }
		                catch (Exception exc)
		                {
                            SetThreadInterrupted(
                                string.Format(LocalizationManager.GetLocalizedString("Message_Error_Occured_SteamVersion_Loaded"),
                                    ClientType) + exc.Message, CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                            Logging.LogAction(LogFile,
                                string.Format(
                                    LocalizationManager.GetLocalizedString("Message_Error_Occured_SteamVersion_Loaded"),
                                    ClientType) + exc.Message, true);
                            return false;
                        }				                

				    // If sVers is null, both field updates are skipped and control falls through
				    // to the success path.
				    if (sVers != null)
				    {
				        if (!String.IsNullOrEmpty(sVers.Client))
				        {
				            // Only VersionTo is set on the new PatchResponse, and its other
				            // members keep their defaults.
				            _etalonClientInfo = new PatchResponse();
				            _etalonClientInfo.VersionTo = sVers.Client;
				            Logging.LogAction(LogFile,
				                string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Client_Version_Info"),
				                    _etalonClientInfo.VersionTo));
				        }
				        else
				        {
				            // An empty Client value is only logged, with no SetThreadInterrupted
				            // call, unlike the download failure above.
				            Logging.LogAction(LogFile,
				                LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadEtalonInfoForClient") + "\n",
				                true);
				            return false;
				        }

				        // Locale is checked after Client has already been stored. A missing locale
				        // therefore returns false with _etalonClientInfo already replaced by the
				        // new value.
				        if (!String.IsNullOrEmpty(sVers.Locale))
				        {
				            _etalonLocalizationInfo = new PatchResponse();
				            _etalonLocalizationInfo.VersionTo = sVers.Locale;
				        }
				        else
				        {
				            Logging.LogAction(LogFile,
				                LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Content") +
				                "\n", true);
				            return false;
				        }
				    }

		            }
		        }
		        else if (ClientType == ClientType.Wotblitz)
		        {
		            // Same steps as the Warships and Warplanes branch, with the URL built from the
		            // Wotblitz type name.
		            if (ClientRegion.Equals("Steam"))
		            {
		                SteamVersion sVers = null;
		                try
		                {
		                    var versionLink = string.Format(SupertestVerLinkFormatString, ClientType, ClientRegion);
		                    using (XmlReader vLink = XmlReader.Create(versionLink))
		                    {
		                        XmlSerializer xmls = new XmlSerializer(typeof (SteamVersion));
		                        sVers = (SteamVersion) xmls.Deserialize(vLink);
		                    }
		                }
		                catch (Exception exc)
		                {
		                    SetThreadInterrupted(
		                        string.Format(LocalizationManager.GetLocalizedString("Message_Error_Occured_SteamVersion_Loaded"),
		                            ClientType) + exc.Message, CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
		                    Logging.LogAction(LogFile,
		                        string.Format(
		                            LocalizationManager.GetLocalizedString("Message_Error_Occured_SteamVersion_Loaded"),
		                            ClientType) + exc.Message, true);
		                    return false;
		                }

		                if (sVers != null)
		                {
		                    if (!String.IsNullOrEmpty(sVers.Client))
		                    {
		                        _etalonClientInfo = new PatchResponse();
		                        _etalonClientInfo.VersionTo = sVers.Client;
		                        Logging.LogAction(LogFile,
		                            string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Client_Version_Info"),
		                                _etalonClientInfo.VersionTo));
		                    }
		                    else
		                    {
		                        Logging.LogAction(LogFile,
		                            LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadEtalonInfoForClient") + "\n",
		                            true);
		                        return false;
		                    }

		                    if (!String.IsNullOrEmpty(sVers.Locale))
		                    {
		                        _etalonLocalizationInfo = new PatchResponse();
		                        _etalonLocalizationInfo.VersionTo = sVers.Locale;
		                    }
		                    else
		                    {
		                        Logging.LogAction(LogFile,
		                            LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Content") +
		                            "\n", true);
		                        return false;
		                    }
		                }
		            }
		        }

                // This is reached only on success. The step comes from ProcessPercent when
                // a value is configured, and is 1.0 otherwise. For example, a configured 12.5
                // moves progress from 30 to 42.5.
                viewClientCheckInfo.ProgressValue +=
            Logging.ProcessPercent.ContainsKey("DownloadEtalonInfoForClient")
                ? Logging.ProcessPercent["DownloadEtalonInfoForClient"]
                : 1.0;
		        // The progress step above runs only when no branch has returned false.
		        return true;
            }
		    catch (Exception exc)
		    {
		        SetThreadInterrupted(
		            LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadEtalonInfoForClient") + ": \n" + exc.Message, CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
		        Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadEtalonInfoForClient") + ": \n" + exc.Message, true);
		        return false;
		    }
		}

        /// <summary>
        /// Проверка версий клиентов: локальной и эталонной. 
        /// </summary>
        /// <returns>Корректность проверки клиента (некорректно - клиент не прошел проверку)</returns>
        private bool CheckClientVersions(CancellationToken cancelToken)
        {
            // Cancellation is honoured before any comparison or state change.
            if (cancelToken.IsCancellationRequested) { return false; }

            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Base_Version_Check"), false, ViewClientCheckInfo);
            // The message names clientLocalVersion whichever of the two values is null.
            if (clientVersion == null ||
                appType == null)
            {
                SetThreadInterrupted(LocalizationManager.GetLocalizedString("Message_Wrong_Version_Client_File_Format") +
                                     ": \n" + "clientLocalVersion is null", CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                Logging.LogAction(LogFile,
                                  LocalizationManager.GetLocalizedString("Message_Wrong_Version_Client_File_Format") +
                                  ": \n" + "clientLocalVersion is null", true);
                return false;
            }
            else
            {
                // Equality is checked with Equals only, with no parsing or ordering, so a newer
                // local version fails just as an older one does. It reads _etalonClientInfo, which
                // only a successful download sets.
                if (!clientVersion.Equals(
                                _etalonClientInfo.VersionTo))
                {

                    // A base-version mismatch is reported through SetThreadInterrupted only, and
                    // no separate log entry is written.
                    SetThreadInterrupted(
                        string.Format(
                            LocalizationManager.GetLocalizedString("Message_Client_Versions_Didnt_Match"),
                            clientDirectoryPath), CheckingState.VersionsDidntMatch, InfoBlockIcon.WarningOrange);
                    return false; // не матчатся
                }
                else
                {
                    // appType decides which add-on is checked after the base version matches. "hd"
                    // compares the HD content versions, "ultra" compares the sound versions, and
                    // any other value passes on the base version alone. Each match advances
                    // progress.
                    if (appType.Equals("hd"))
                    {
                        // A match logs the result, advances progress and ends the check as passed.
                        if (HdContentVersion.Equals(HdContentEtalonVersion))
                        {
                            Logging.LogAction(LogFile,
                            string.Format(LocalizationManager.GetLocalizedString("Message_HDClient_Matches"),
                                          clientDirectoryPath), false);
                            viewClientCheckInfo.ProgressValue +=
                            Logging.ProcessPercent.ContainsKey("CheckClientVersions")
                                ? Logging.ProcessPercent["CheckClientVersions"]
                                : 1.0;
                            return true;
                        }
                        else
                        {
                            // The mismatch state VersionsDidntMatch is what marks this add-on
                            // check as failed.
                            SetThreadInterrupted(
                                    string.Format(LocalizationManager.GetLocalizedString("Message_HDClient_Matches"),
                                                  clientDirectoryPath), CheckingState.VersionsDidntMatch, InfoBlockIcon.WarningOrange);
                            return false; // не матчатся
                        }
                    }
                    else if (appType.Equals("ultra"))
                    {
                        // Same pattern as the "hd" branch, applied to the sound versions.
                        if (UdSoundVersion.Equals(UdSoundEtalonVersion))
                        {
                            Logging.LogAction(LogFile,
                            string.Format(LocalizationManager.GetLocalizedString("Message_UDClient_Matches"),
                                          clientDirectoryPath), false);
                            viewClientCheckInfo.ProgressValue +=
                            Logging.ProcessPercent.ContainsKey("CheckClientVersions")
                                ? Logging.ProcessPercent["CheckClientVersions"]
                                : 1.0;
                            return true;
                        }
                        else
                        {
                            SetThreadInterrupted(
                                    string.Format(LocalizationManager.GetLocalizedString("Message_UDClient_Matches"),
                                                  clientDirectoryPath), CheckingState.VersionsDidntMatch, InfoBlockIcon.WarningOrange);
                            return false; // не матчатся
                        }
                    }
                    else
                    {
                        // Any appType other than "hd" or "ultra" passes on the base version alone.
                        Logging.LogAction(LogFile,
                            string.Format(LocalizationManager.GetLocalizedString("Message_Client_Matches"),
                                          clientDirectoryPath), false);
                        
                        viewClientCheckInfo.ProgressValue +=
                        Logging.ProcessPercent.ContainsKey("CheckClientVersions")
                            ? Logging.ProcessPercent["CheckClientVersions"]
                            : 1.0;
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// Проверка версий клиентов: локальной и эталонной. 
        /// </summary>
        /// <returns>Корректность проверки клиента (некорректно - клиент не прошел проверку)</returns>
        private bool CheckClientVersionsSteam(CancellationToken cancelToken)
        {
            // Steam variant: appType is only checked for null, and no HD or sound comparison
            // follows the base match.
            if (cancelToken.IsCancellationRequested) { return false; }

            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Base_Version_Check"), false, ViewClientCheckInfo);
            if (clientVersion == null ||
                appType == null)
            {
                SetThreadInterrupted(LocalizationManager.GetLocalizedString("Message_Wrong_Version_Client_File_Format") +
                                     ": \n" + "clientLocalVersion is null", CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                Logging.LogAction(LogFile,
                                  LocalizationManager.GetLocalizedString("Message_Wrong_Version_Client_File_Format") +
                                  ": \n" + "clientLocalVersion is null", true);
                return false;
            }
            else
            {
                // Same exact Equals comparison as in CheckClientVersions, which again needs
                // _etalonClientInfo from the download step.
                if (!clientVersion.Equals(
                    _etalonClientInfo.VersionTo))
                {
                    var message = string.Format(LocalizationManager.GetLocalizedString("Message_Client_Versions_Didnt_Match"),
                    clientDirectoryPath);
                    // ClientCheckingState is set here before SetThreadInterrupted, which also
                    // receives VersionsDidntMatch. Both therefore carry the same state.
                    ClientCheckingState = CheckingState.VersionsDidntMatch;
                    SetThreadInterrupted(message, CheckingState.VersionsDidntMatch, InfoBlockIcon.WarningOrange);
                    return false; // не матчатся
                }

                // This step is reached only when the base versions are equal. It uses the
                // "CheckClientVersions" key, so a configured 5.0 moves progress from 40 to 45.
                viewClientCheckInfo.ProgressValue +=
            Logging.ProcessPercent.ContainsKey("CheckClientVersions")
                ? Logging.ProcessPercent["CheckClientVersions"]
                : 1.0;
                return true;
            }
        }
    }
}
