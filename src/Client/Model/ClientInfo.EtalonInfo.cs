/*
 * Loads the etalon versions for the current ClientType and ClientRegion into ClientInfo's etalon
 * fields, and reports whether that succeeded. Supertest and Steam regions read one XML version
 * document. Other regions send a series of ClientManager requests to updateHost, and some versions
 * are found by chaining requests from a start value until the server returns no further step. A
 * missing required value logs an error and returns false. Download and parse exceptions also go
 * through SetThreadInterrupted. Only a successful run advances the progress of
 * viewClientCheckInfo.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Serialization;
using TalnoNor.Localization;
using TalnoNor.Manager;
using TalnoNor.Model;
using TalnoNor.Model.Client;
using WGDevTools.model;
using WGUpdateServiceApi.model;

namespace TalnoNor.Client.Model
{
    /// <summary>
    /// Класс, описывающий состояние игрового клиента
    /// (текущая версия, версия контента, версия звуковых эффектов и т.п.)
    /// </summary>
	public partial class ClientInfo : ViewModelNotify, ICloneable
	{
        #region Private methods

        /// <summary>
        /// Загружает эталонную информацию о клиенте
        /// </summary>
        /// <param name="cancelToken">токен отмены</param>
        /// <returns>Успех операции.</returns>
        private bool DownloadEtalonInfoForClient(CancellationToken cancelToken)
        {
            // Cancellation is checked only here. Past this point the requests, sleeps and loops
            // run to the end whatever the token later says.
            if (cancelToken.IsCancellationRequested)
                return false;

            // Logs the start of this step before any request is made, so the message appears even
            // when the attempt fails.
            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Load_Etalon_Client_Info"), false, ViewClientCheckInfo, true);

            // Everything below runs inside this try, so an exception thrown by a ClientManager
            // request or a property access ends in the catch at the bottom, not in the caller.
            try
            {
                // _gameVers is cleared on every attempt that gets past the cancellation check,
                // including attempts that fail later.
                _gameVers = null;

                // A single variable holds the latest server reply and is overwritten by each
                // request in turn. Every check on it applies only to the reply just received.
                PatchResponse response;

                // A new ClientManager is created for each call and all requests in this method go
                // through it.
                var mng = new ClientManager();
                // Equals is an exact, case-sensitive comparison with the region string. A null
                // ClientRegion makes it throw, and the outer catch turns that into a failed check.
                if (ClientType == ClientType.WorldOfTanks && ClientRegion.Equals("ST")) //supertest special
                {
                    // Stays null if the deserializer returns no object, and the field checks below
                    // are guarded by that case.
                    SupertestVersion superTestVersion = null;
                    // A failed download or parse interrupts the check and returns false, as the
                    // outer catch does.
                    try
                    {
                        // The document address is built by filling SupertestVerLinkFormatString
                        // with the client type and region.
                        var url = string.Format(SupertestVerLinkFormatString, ClientType, ClientRegion);

                        // XmlReader.Create with a string opens it as a URI. The using block
                        // disposes the reader even when deserialization throws.
                        using (var reader = XmlReader.Create(url))
                        {
                            // The XML root must match what XmlSerializer expects for
                            // SupertestVersion, or Deserialize throws and the catch below handles
                            // it.
                            var serializer = new XmlSerializer(typeof (SupertestVersion));
                            superTestVersion = (SupertestVersion) serializer.Deserialize(reader);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message is built from a format string with ClientType substituted,
                        // and the exception text is appended directly after it.
                        SetThreadInterrupted(string.Format(LocalizationManager.GetLocalizedString("Message_Error_Occured_SupertestVersion_Loaded"), ClientType) + ex.Message, CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                        Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Error_Occured_SupertestVersion_Loaded"), ClientType) + ex.Message);
                        return false;
                    }

                    // Four values are required here, checked in this order: client, locale, HD
                    // content, launcher. The first empty one logs its own message and returns
                    // false. Values assigned before it stay in their fields.
                    if (superTestVersion != null)
                    {
                        // IsNullOrEmpty rejects both a missing XML element (null) and an empty
                        // one, so neither can be stored as an etalon version.
                        if (!string.IsNullOrEmpty(superTestVersion.Client))
                        {
                            // A fresh PatchResponse is built with only VersionTo set, and its
                            // other members keep their defaults. Code reading other members of
                            // _etalonClientInfo therefore sees defaults on this path.
                            _etalonClientInfo = new PatchResponse();
                            _etalonClientInfo.VersionTo = superTestVersion.Client;
                            // The logged version is the one just stored, read back from the new
                            // object.
                            Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Client_Version_Info"), _etalonClientInfo.VersionTo));
                        }
                        else
                        {
                            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadEtalonInfoForClient") + "\n", true);
                            return false;
                        }

                        if (!string.IsNullOrEmpty(superTestVersion.Locale))
                        {
                            // The locale version is wrapped in a PatchResponse in the same way as
                            // the client version, with only VersionTo filled.
                            _etalonLocalizationInfo = new PatchResponse();
                            _etalonLocalizationInfo.VersionTo = superTestVersion.Locale;
                        }
                        else
                        {
                            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Content") + "\n", true);
                            return false;
                        }

                        if (!string.IsNullOrEmpty(superTestVersion.Hdcontent))
                        {
                            // HD content is stored as a plain string, not as a PatchResponse.
                            HdContentEtalonVersion = superTestVersion.Hdcontent;
                            Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Client_HDVersion_Info"), HdContentEtalonVersion));
                        }
                        else
                        {
                            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_HDClient") + "\n", true);
                            return false;
                        }

                        if (!string.IsNullOrEmpty(superTestVersion.Launcher))
                        {
                            // The launcher version gets a new PatchResponse holding only
                            // VersionTo. Of the XML branches, only the supertest one sets this
                            // field.
                            _etalonLauncherInfo = new PatchResponse();
                            _etalonLauncherInfo.VersionTo = superTestVersion.Launcher;
                        }
                        else
                        {
                            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Launcher") + "\n", true);
                            return false;
                        }
                    }
                }
                else if (ClientType == ClientType.WorldOfTanks)
                {
                    //client:

                    response = mng.GetClientPatchResponse(updateHost, "0.001");

                    // For this client type the client version comes from a single request from the
                    // start value "0.001", not from a chain. Whatever VersionTo that reply has,
                    // including null, is taken as the etalon.
                    if (response != null)
                    {
                        _etalonClientInfo = response;
                        Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Client_Version_Info"), _etalonClientInfo.VersionTo));
                    }
                    else
                    {
                        // A null reply is treated as a failed download, and the method returns
                        // false before the locale and HD content requests are made.
                        Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Client") + "\n", true);
                        return false;
                    }

                    // The locale request here passes "locale" as its last argument. The non-Steam
                    // Warplanes branch passes "content" instead.
                    response = mng.GetLocaleInfo(updateHost, clientLang, "locale");

                    if (response != null)
                    {
                        // The whole reply object is kept, not just its version string.
                        _etalonLocalizationInfo = response;
                    }
                    else
                    {
                        Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Content") + "\n", true);
                        return false;
                    }

                    // Only VersionTo of the HD content reply is kept. A reply with a null
                    // VersionTo still passes and stores null.
                    response = mng.GetHdContentInfo(updateHost);

                    if (response != null)
                    {
                        HdContentEtalonVersion = response.VersionTo;
                        Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Client_HDVersion_Info"), HdContentEtalonVersion));
                    }
                    else
                    {
                        Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_HDClient") + "\n", true);
                        return false;
                    }
                    
                    // Start value of the launcher chain. Each reply's VersionTo becomes the
                    // version sent in the next request.
                    var version = "0.001";

                    //launcher
                    do
                    {
                        // Worked example: if the start value is answered with VersionTo "A", then
                        // "A" with "B", then "B" with null, the loop stops after three requests.
                        // At that point version is "B" and _etalonLauncherInfo holds the reply
                        // that named "B".
                        response = mng.GetLauncherInfo(updateHost, clientLang, version);

                        // A reply is stored only if it names a next version. A terminating reply
                        // (null, or with a null VersionTo) leaves the last useful reply in place.
                        if (response != null && response.VersionTo != null)
                        {
                            _etalonLauncherInfo = response;
                            version = response.VersionTo;
                        }
                        // Blocks the calling thread for 20 ms after every request, including the
                        // final one that ends the chain.
                        Thread.Sleep(20);
                    }
                    while (response != null && response.VersionTo != null);
                    // If the version is still the start value, the very first request gave no
                    // usable reply, so no launcher etalon was found.
                    if (version == "0.001")
                    {
                        Logging.LogAction(LogFile,
                            LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Launcher") + "\n",
                            true);
                        return false;
                    }
                }
                else if (ClientType == ClientType.WorldOfWarplanes)
                {
                    //client:

                    if (ClientRegion.Equals("Steam"))
                    {
                        //steam special

                        SteamVersion steamVersion = null;
                        // Same handling as the supertest download, but the document is read as
                        // SteamVersion. The same format string is filled with the client type and
                        // "Steam", so only the region value differs from the supertest address.
                        try
                        {
                            var url = string.Format(SupertestVerLinkFormatString, ClientType, ClientRegion);

                            using (var reader = XmlReader.Create(url))
                            {
                                var serializer = new XmlSerializer(typeof (SteamVersion));
                                steamVersion = (SteamVersion) serializer.Deserialize(reader);
                            }
                        }
                        catch (Exception ex)
                        {
                            SetThreadInterrupted(string.Format(LocalizationManager.GetLocalizedString("Message_Error_Occured_SupertestVersion_Loaded"), ClientType) + ex.Message, CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                            Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Error_Occured_SupertestVersion_Loaded"), ClientType) + ex.Message);
                            return false;
                        }

                        // Steam documents supply three required values: client, locale and HD
                        // content. The launcher is not read here, so _etalonLauncherInfo keeps
                        // whatever it held before this call.
                        if (steamVersion != null)
                        {
                            // Each empty value logs its own message and returns false, in the same
                            // order and with the same messages as the supertest branch.
                            if (!string.IsNullOrEmpty(steamVersion.Client))
                            {
                                // As in the supertest branch, only VersionTo is filled on the new
                                // PatchResponse.
                                _etalonClientInfo = new PatchResponse();
                                _etalonClientInfo.VersionTo = steamVersion.Client;
                                Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Client_Version_Info"), _etalonClientInfo.VersionTo));
                            }
                            else
                            {
                                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadEtalonInfoForClient") + "\n", true);
                                return false;
                            }

                            if (!string.IsNullOrEmpty(steamVersion.Locale))
                            {
                                // The Steam locale version is stored as a PatchResponse holding
                                // just VersionTo.
                                _etalonLocalizationInfo = new PatchResponse();
                                _etalonLocalizationInfo.VersionTo = steamVersion.Locale;
                            }
                            else
                            {
                                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Content") + "\n", true);
                                return false;
                            }

                            if (!string.IsNullOrEmpty(steamVersion.Hdcontent))
                            {
                                // HD content from the Steam document goes straight into the string
                                // property.
                                HdContentEtalonVersion = steamVersion.Hdcontent;
                                Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Client_HDVersion_Info"), HdContentEtalonVersion));
                            }
                            else
                            {
                                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_HDClient") + "\n", true);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        //client:
                        response = mng.GetClientPatchResponse(updateHost, "0.001");

                        // The client request for Warplanes outside Steam is a single request from
                        // "0.001", like the Tanks branch.
                        if (response != null)
                        {
                            _etalonClientInfo = response;
                            Logging.LogAction(LogFile,
                                string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Client_Version_Info"),
                                    _etalonClientInfo.VersionTo));
                        }
                        else
                        {
                            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Client") + "\n", true);
                            return false;
                        }

                        // Passes "content" as the locale kind, where the Tanks and Warships
                        // branches pass "locale".
                        response = mng.GetLocaleInfo(updateHost, clientLang, "content");

                        if (response != null)
                        {
                            _etalonLocalizationInfo = response;
                        }
                        else
                        {
                            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Content") + "\n", true);
                            return false;
                        }

                        // Only VersionTo is stored, so a reply with a null VersionTo still counts
                        // as success here.
                        response = mng.GetHdContentInfo(updateHost);

                        if (response != null)
                        {
                            HdContentEtalonVersion = response.VersionTo;
                            Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Client_HDVersion_Info"), HdContentEtalonVersion));
                        }
                        else
                        {
                            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_HDClient") + "\n", true);
                            return false;
                        }

                        // Starts the launcher chain from the same start value, and it works
                        // exactly like the Tanks loop above.
                        var version = "0.001";
                        //launcher
                        do
                        {
                            response = mng.GetLauncherInfo(updateHost, clientLang, version);

                            if (response != null && response.VersionTo != null)
                            {
                                _etalonLauncherInfo = response;
                                version = response.VersionTo;
                            }
                            // Fixed 20 ms pause between chained requests.
                            Thread.Sleep(20);
                        }
                        while (response != null && response.VersionTo != null);
                        // An unchanged start value means no launcher reply was usable, and the
                        // method fails.
                        if (version == "0.001")
                        {
                            Logging.LogAction(LogFile,
                                LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Launcher") + "\n",
                                true);
                            return false;
                        }
                    }
                }
                else if (ClientType == ClientType.WorldOfWarships)
                {
                    //client:

                    if (ClientRegion.Equals("Steam"))
                    {
                        //steam special

                        SteamVersion steamVersion = null;
                        // Same download and error handling as the Warplanes Steam branch, with the
                        // document read as SteamVersion.
                        try
                        {
                            var url = string.Format(SupertestVerLinkFormatString, ClientType, ClientRegion);

                            using (var reader = XmlReader.Create(url))
                            {
                                var serializer = new XmlSerializer(typeof (SteamVersion));
                                steamVersion = (SteamVersion) serializer.Deserialize(reader);
                            }
                        }
                        catch (Exception ex)
                        {
                            SetThreadInterrupted(string.Format(LocalizationManager.GetLocalizedString("Message_Error_Occured_SupertestVersion_Loaded"), ClientType) + ex.Message, CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                            Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Error_Occured_SupertestVersion_Loaded"), ClientType) + ex.Message);
                            return false;
                        }

                        // Requires client, locale and HD content, in that order. The launcher and
                        // UD sound fields are not touched on this path.
                        if (steamVersion != null)
                        {
                            if (!string.IsNullOrEmpty(steamVersion.Client))
                            {
                                _etalonClientInfo = new PatchResponse();
                                _etalonClientInfo.VersionTo = steamVersion.Client;
                                Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Client_Version_Info"), _etalonClientInfo.VersionTo));
                            }
                            else
                            {
                                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadEtalonInfoForClient") + "\n", true);
                                return false;
                            }

                            if (!string.IsNullOrEmpty(steamVersion.Locale))
                            {
                                _etalonLocalizationInfo = new PatchResponse();
                                _etalonLocalizationInfo.VersionTo = steamVersion.Locale;
                            }
                            else
                            {
                                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Content") + "\n", true);
                                return false;
                            }

                            if (!string.IsNullOrEmpty(steamVersion.Hdcontent))
                            {
                                HdContentEtalonVersion = steamVersion.Hdcontent;
                                Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Client_HDVersion_Info"), HdContentEtalonVersion));
                            }
                            else
                            {
                                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_HDClient") + "\n", true);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        //client:
                        var version = "0.001";
                        // Here the client version is chained as well: each reply's VersionTo is
                        // sent back until a reply is null or has no VersionTo. The last useful
                        // reply becomes _etalonClientInfo.
                        do
                        {
                            response = mng.GetClientPatchResponse(updateHost, version);

                            if (response != null && response.VersionTo != null)
                            {
                                _etalonClientInfo = response;
                                version = response.VersionTo;
                            }
                            // The 20 ms pause runs once per request, so a chain of n steps blocks
                            // the thread for about n × 20 ms, plus the request times.
                            Thread.Sleep(20);
                        }
                        while (response != null && response.VersionTo != null);

                        // A changed version means at least one useful reply was received. By then
                        // _etalonClientInfo.VersionTo equals version, and that is what gets
                        // logged.
                        if (version != "0.001")
                        {
                            Logging.LogAction(LogFile,
                                string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Client_Version_Info"),
                                    _etalonClientInfo.VersionTo));
                        }
                        else
                        {
                            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Client") + "\n", true);
                            return false;
                        }

                        // The start value is reset because version still holds the final client
                        // version from the chain above.
                        version = "0.001";
                        //ud

                        do
                        {
                            // The UD sound version is chained in the same way. Only the version
                            // string is kept, not the reply object.
                            response = mng.GetUdSoundInfo(updateHost, version);

                            if (response != null && response.VersionTo != null)
                            {
                                // Each step overwrites the property, so after the loop it holds
                                // the last VersionTo received.
                                UdSoundEtalonVersion = response.VersionTo;
                                version = response.VersionTo;
                            }
                            Thread.Sleep(20);
                        }
                        while (response != null && response.VersionTo != null);

                        // If no UD sound step was returned, UdSoundEtalonVersion keeps its
                        // previous value, and whether this counts as failure depends on the host
                        // test below.
                        if (version != "0.001")
                        {
                            Logging.LogAction(LogFile,
                                string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Client_UDVersion_Info"), UdSoundEtalonVersion));
                        }
                        else
                        {
                            // A missing UD sound version is accepted only when UpdateHost contains
                            // one of the three listed update hosts. For any other host the method
                            // logs and returns false. This test reads UpdateHost, while the
                            // requests above are sent to updateHost.
                            if (!((!string.IsNullOrEmpty(UpdateHost) &&
                                UpdateHost.Contains("update-tst.ships.example")) ||
                                 UpdateHost.Contains("update-clanst.ships.example")
                                 || UpdateHost.Contains("update-st1.ships.example")))
                            {
                                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_UDClient") + "\n", true);
                                return false;
                            }
                        }

                        // The locale request for Warships passes "locale", the same as Tanks. This
                        // branch makes no HD content request.
                        response = mng.GetLocaleInfo(updateHost, clientLang, "locale");

                        if (response != null)
                        {
                            // The whole reply is kept as the locale etalon.
                            _etalonLocalizationInfo = response;
                        }
                        else
                        {
                            Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Content") + "\n", true);
                            return false;
                        }

                        // The start value is reset again, because version still holds the last UD
                        // sound version or the start value.
                        version = "0.001";

                        //launcher
                        do
                        {
                            // Launcher chain, the same as in the other update-server branches.
                            response = mng.GetLauncherInfo(updateHost, clientLang, version);

                            if (response != null && response.VersionTo != null)
                            {
                                _etalonLauncherInfo = response;
                                version = response.VersionTo;
                            }
                            Thread.Sleep(20);
                        }
                        while (response != null && response.VersionTo != null);
                        // A launcher version still equal to the start value fails the check, even
                        // if the client and UD sound steps succeeded.
                        if (version == "0.001")
                        {
                            Logging.LogAction(LogFile,
                                LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Launcher") + "\n",
                                true);
                            return false;
                        }
                    }
                }
                else if (ClientType == ClientType.Wotblitz)
                {
                    // Only the Steam region loads anything for this client type. Other regions of
                    // this type, and any client type not handled above, set no etalon values and
                    // go straight to the progress step.
                    if (ClientRegion.Equals("Steam"))
                    {
                        SteamVersion steamVersion = null;
                        // Same download and error handling as the other Steam branches.
                        try
                        {
                            var url = string.Format(SupertestVerLinkFormatString, ClientType, ClientRegion);

                            using (var reader = XmlReader.Create(url))
                            {
                                var serializer = new XmlSerializer(typeof(SteamVersion));
                                steamVersion = (SteamVersion)serializer.Deserialize(reader);
                            }
                        }
                        catch (Exception ex)
                        {
                            SetThreadInterrupted(string.Format(LocalizationManager.GetLocalizedString("Message_Error_Occured_SupertestVersion_Loaded"), ClientType) + ex.Message, CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                            Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Error_Occured_SupertestVersion_Loaded"), ClientType) + ex.Message);
                            return false;
                        }

                        // Requires client, locale and HD content, in that order. The first empty
                        // one logs and returns false.
                        if (steamVersion != null)
                        {
                            if (!string.IsNullOrEmpty(steamVersion.Client))
                            {
                                // Only VersionTo is set on the new client PatchResponse.
                                _etalonClientInfo = new PatchResponse();
                                _etalonClientInfo.VersionTo = steamVersion.Client;
                                Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Client_Version_Info"), _etalonClientInfo.VersionTo));
                            }
                            else
                            {
                                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadEtalonInfoForClient") + "\n", true);
                                return false;
                            }

                            if (!string.IsNullOrEmpty(steamVersion.Locale))
                            {
                                // The locale version is wrapped the same way as the client
                                // version.
                                _etalonLocalizationInfo = new PatchResponse();
                                _etalonLocalizationInfo.VersionTo = steamVersion.Locale;
                            }
                            else
                            {
                                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_Content") + "\n", true);
                                return false;
                            }

                            if (!string.IsNullOrEmpty(steamVersion.Hdcontent))
                            {
                                // HD content is stored as a string, and the value is then logged.
                                HdContentEtalonVersion = steamVersion.Hdcontent;
                                Logging.LogAction(LogFile, string.Format(LocalizationManager.GetLocalizedString("Message_Etalon_Client_HDVersion_Info"), HdContentEtalonVersion));
                            }
                            else
                            {
                                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_While_Download_From_UpdateServer_HDClient") + "\n", true);
                                return false;
                            }
                        }
                    }
                }
                // Progress moves by the share configured for this step in ProcessPercent,
                // or by 1 when no share is configured. Every path that returns false skips this,
                // so progress only advances on success.
                viewClientCheckInfo.ProgressValue += (Logging.ProcessPercent.ContainsKey("DownloadEtalonInfoForClient") ? Logging.ProcessPercent["DownloadEtalonInfoForClient"] : 1);
                // Reached only when every required value for the chosen branch was found, or when
                // the branch loaded nothing.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception not handled by the inner catches ends here: the check is
                // interrupted with the ExceptionClientCheck state and an orange warning icon. The
                // progress step above has not run at this point.
                SetThreadInterrupted(
                    LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadEtalonInfoForClient") + ": \n" + ex.Message,
                    CheckingState.ExceptionClientCheck, InfoBlockIcon.WarningOrange);
                // Writes the same message and exception text to LogFile, so both the user-facing
                // interruption and the log record the failure.
                Logging.LogAction(LogFile, LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DownloadEtalonInfoForClient") + ": \n" + ex.Message, true);
                // Returns false, as every other failure path in this method does.
                return false;
            }
        }
        #endregion
    }
}
