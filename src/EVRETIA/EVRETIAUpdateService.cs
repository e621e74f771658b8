/*
 * Sends GET requests to an update server for metadata, for a patches chain and for an integrity
 * check. Each method turns the non-empty string fields of its request object into query-string
 * parameters and resolves a fixed api/v1 path against request.Url. It then downloads the body
 * synchronously with WebClient, decodes it as UTF-8 and deserializes it from XML into the matching
 * response class. A null request returns null without any network call, while download and parsing
 * errors are not caught here and reach the caller. The two patches-chain methods differ in the key
 * used for the locale version and in whether udsound_current_version is sent.
 */
using System;
using System.Linq;
using System.Text;
using TalnoNor.EVRETIA.Responses;
using TalnoNor.EVRETIA.Requests;
using System.Net;

namespace TalnoNor.EVRETIA
{
   /// <summary>
   /// Keeps no state between calls; each method creates its own WebClient and disposes it when its
   /// using block ends.
   /// </summary>
   public class EVRETIAUpdateService
    {
       public MetadataResponse GetMetadataResponse(MetadataRequest request)
       {
           if (request != null)
           {
               // A new client per call means query parameters from an earlier call never carry
               // over.
               using (var client = new WebClient())
               {
                    // Null or empty fields are left out of the query entirely, so the server sees
                    // no key rather than an empty value.
                    if (!String.IsNullOrEmpty(request.Guid))
                   {
                       client.QueryString.Add("guid", request.Guid);
                   }

                   if (!String.IsNullOrEmpty(request.ChainId))
                   {
                       client.QueryString.Add("chain_id", request.ChainId);
                   }

                   if (!String.IsNullOrEmpty(request.ProtocolVersion))
                   {
                       client.QueryString.Add("protocol_version", request.ProtocolVersion);
                   }

                    // request.Url must be an absolute URI: a relative string makes the constructor
                    // throw UriFormatException, and null makes it throw ArgumentNullException.
                    Uri startUri = new Uri(request.Url);
                    // Relative resolution keeps the base path only up to its last slash. Example:
                    // a base path of /upd/ gives /upd/api/v1/metadata/, while /upd without the
                    // slash gives /api/v1/metadata/.
                    Uri webUri = new Uri(startUri, "api/v1/metadata/");


                    // WebClient appends the QueryString collection to the address in the order the
                    // keys were added; the call blocks until the whole body arrives and throws
                    // WebException on HTTP or network errors.
                    byte[] data = client.DownloadData(webUri);


                    // The body is decoded as UTF-8 whatever charset the response declares.
                    string str = System.Text.Encoding.UTF8.GetString(data);

                    // The project's XML helper turns the text into MetadataResponse, whose
                    // attributes name the expected elements.
                    return TalnoNor.Manager.Serialize.DeserializeFromXmlString<MetadataResponse>(str);
               }
           }
        else return null;
       }

       /// <summary>
       /// Генерация ответа для сервиса обновления
       /// </summary>
       /// <param name="request">Объект запроса</param>
       /// <returns></returns>
       public PatchesChainResponse GetPatchesChainResponse(PatchesChainRequest request)
       {
           // Follows the same pattern as GetMetadataResponse with many more optional parameters;
           // their order in the query follows the order of these checks.
           if (request != null)
           {
               using (var client = new WebClient())
               {
                   if (!String.IsNullOrEmpty(request.ProtocolVersion))
                   {
                       client.QueryString.Add("protocol_version", request.ProtocolVersion);
                   }

                   if (!String.IsNullOrEmpty(request.ClientType))
                   {
                       client.QueryString.Add("client_type", request.ClientType);
                   }

                   if (!String.IsNullOrEmpty(request.Lang))
                   {
                       client.QueryString.Add("lang", request.Lang);
                   }

                   if (!String.IsNullOrEmpty(request.MetadataVersion))
                   {
                       client.QueryString.Add("metadata_version", request.MetadataVersion);
                   }

                   if (!String.IsNullOrEmpty(request.MetadataProtocolVersion))
                   {
                       client.QueryString.Add("metadata_protocol_version", request.MetadataProtocolVersion);
                   }

                   if (!String.IsNullOrEmpty(request.ChainId))
                   {
                       client.QueryString.Add("chain_id", request.ChainId);
                   }

                   if (!String.IsNullOrEmpty(request.InstallationId))
                   {
                       client.QueryString.Add("installation_id", request.InstallationId);
                   }

                   if (!String.IsNullOrEmpty(request.ClientCurrentVersion))
                   {
                       client.QueryString.Add("client_current_version", request.ClientCurrentVersion);
                   }

                   if (!String.IsNullOrEmpty(request.HdcontentCurrentVersion))
                   {
                       client.QueryString.Add("hdcontent_current_version", request.HdcontentCurrentVersion);
                   }

                   if (!String.IsNullOrEmpty(request.UdSoundCurrentVersion))
                   {
                       client.QueryString.Add("udsound_current_version", request.UdSoundCurrentVersion);
                   }

                   if (!String.IsNullOrEmpty(request.LocaleCurrentVersion))
                   {
                       // The locale version goes out under a key that depends on GameId: a GameId
                       // containing CLBR. sends it as content_current_version, and any other or
                       // missing GameId sends it as locale_current_version. Contains is an
                       // ordinal, case-sensitive match, so lowercase clbr. does not count.
                       if (!String.IsNullOrEmpty(request.GameId) && request.GameId.Contains("CLBR."))
                        {
                            client.QueryString.Add("content_current_version", request.LocaleCurrentVersion);
                        }
                        else
                        {
                            client.QueryString.Add("locale_current_version", request.LocaleCurrentVersion);
                        }
                    }

                   if (!String.IsNullOrEmpty(request.SdcontentCurrentVersion))
                   {
                       client.QueryString.Add("sdcontent_current_version", request.SdcontentCurrentVersion);
                   }

                   if (!String.IsNullOrEmpty(request.TmCurrentVersion))
                   {
                       client.QueryString.Add("tm_current_version", request.TmCurrentVersion);
                   }

                   if (!String.IsNullOrEmpty(request.WwlocaleCurrentVersion))
                   {
                       client.QueryString.Add("wwlocale_current_version", request.WwlocaleCurrentVersion);
                   }

                   // game_id is added after the locale branch; that branch reads GameId from the
                   // request, not from the query, so the order does not matter there.
                   if (!String.IsNullOrEmpty(request.GameId))
                   {
                       client.QueryString.Add("game_id", request.GameId);
                   }

                   if (!String.IsNullOrEmpty(request.Win32CurrentVersion))
                   {
                       client.QueryString.Add("win32_current_version", request.Win32CurrentVersion);
                   }

                   Uri startUri = new Uri(request.Url);
                   // The same endpoint as GetPatchesChainResponseForWoWP, so only the query
                   // parameters differ between the two.
                   Uri webUri = new Uri(startUri, "api/v1/patches_chain/");
                   byte[] data = client.DownloadData(webUri);
                   string str = System.Text.Encoding.UTF8.GetString(data);

                   return TalnoNor.Manager.Serialize.DeserializeFromXmlString<PatchesChainResponse>(str);
               }
           }
           // Reached only for a null request, because every other path returns inside the using
           // block.
           return null;
       }




        /// <summary>
        /// Запрос цепочки патчей, где версия локализации передается как content_current_version
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public PatchesChainResponse GetPatchesChainResponseForWoWP(PatchesChainRequest request)
        {
            // Differs from GetPatchesChainResponse in two ways: the locale version always goes out
            // as content_current_version whatever GameId holds, and UdSoundCurrentVersion is never
            // sent.
            if (request != null)
            {
                using (var client = new WebClient())
                {
                    if (!String.IsNullOrEmpty(request.ProtocolVersion))
                    {
                        client.QueryString.Add("protocol_version", request.ProtocolVersion);
                    }

                    if (!String.IsNullOrEmpty(request.ClientType))
                    {
                        client.QueryString.Add("client_type", request.ClientType);
                    }

                    if (!String.IsNullOrEmpty(request.Lang))
                    {
                        client.QueryString.Add("lang", request.Lang);
                    }

                    if (!String.IsNullOrEmpty(request.MetadataVersion))
                    {
                        client.QueryString.Add("metadata_version", request.MetadataVersion);
                    }

                    if (!String.IsNullOrEmpty(request.MetadataProtocolVersion))
                    {
                        client.QueryString.Add("metadata_protocol_version", request.MetadataProtocolVersion);
                    }

                    if (!String.IsNullOrEmpty(request.ChainId))
                    {
                        client.QueryString.Add("chain_id", request.ChainId);
                    }

                    if (!String.IsNullOrEmpty(request.InstallationId))
                    {
                        client.QueryString.Add("installation_id", request.InstallationId);
                    }

                    if (!String.IsNullOrEmpty(request.ClientCurrentVersion))
                    {
                        client.QueryString.Add("client_current_version", request.ClientCurrentVersion);
                    }

                    if (!String.IsNullOrEmpty(request.HdcontentCurrentVersion))
                    {
                        client.QueryString.Add("hdcontent_current_version", request.HdcontentCurrentVersion);
                    }

                    if (!String.IsNullOrEmpty(request.LocaleCurrentVersion))
                    {
                        // No GameId test here, unlike the CLBR. branch in GetPatchesChainResponse.
                        client.QueryString.Add("content_current_version", request.LocaleCurrentVersion);
                    }

                    if (!String.IsNullOrEmpty(request.SdcontentCurrentVersion))
                    {
                        client.QueryString.Add("sdcontent_current_version", request.SdcontentCurrentVersion);
                    }

                    if (!String.IsNullOrEmpty(request.TmCurrentVersion))
                    {
                        client.QueryString.Add("tm_current_version", request.TmCurrentVersion);
                    }

                    if (!String.IsNullOrEmpty(request.WwlocaleCurrentVersion))
                    {
                        client.QueryString.Add("wwlocale_current_version", request.WwlocaleCurrentVersion);
                    }

                    if (!String.IsNullOrEmpty(request.GameId))
                    {
                        client.QueryString.Add("game_id", request.GameId);
                    }

                    if (!String.IsNullOrEmpty(request.Win32CurrentVersion))
                    {
                        client.QueryString.Add("win32_current_version", request.Win32CurrentVersion);
                    }

                    Uri startUri = new Uri(request.Url);
                    Uri webUri = new Uri(startUri, "api/v1/patches_chain/");

                    byte[] data = client.DownloadData(webUri);


                    string str = System.Text.Encoding.UTF8.GetString(data);

                    return TalnoNor.Manager.Serialize.DeserializeFromXmlString<PatchesChainResponse>(str);
                }
            }
            return null;
        }






       /// <summary>
       /// Генерация ответа для сервиса проверки целостности
       /// </summary>
       /// <param name="request">Объект запроса</param>
       /// <returns></returns>

        public IntegrityCheckResponse GetIntegrityCheckResponse(IntegrityCheckRequest request)
       {
           // A null request yields null, as in the other two methods.
           if (request != null)
           {
               using (var client = new WebClient())
               {
                   if (!String.IsNullOrEmpty(request.ProtocolVersion))
                   {
                       client.QueryString.Add("protocol_version", request.ProtocolVersion);
                   }

                   if (!String.IsNullOrEmpty(request.GameId))
                   {
                       client.QueryString.Add("game_id", request.GameId);
                   }

                   // installation_id is the only parameter that is always sent here.
                   if (!String.IsNullOrEmpty(request.InstallationId))
                   {
                       client.QueryString.Add("installation_id", request.InstallationId);
                   }
                   else
                   {
                       // A null or empty InstallationId is replaced by the string "0".
                       client.QueryString.Add("installation_id", "0");
                   }

                   if (!String.IsNullOrEmpty(request.ClientCheckVersion))
                   {
                       client.QueryString.Add("client_check_version", request.ClientCheckVersion);
                   }

                   if (!String.IsNullOrEmpty(request.LocaleCheckVersion))
                   {
                       // Here the switch is on GameId containing WOWP, case-sensitive: a match
                       // sends the locale version as content_check_version, and anything else
                       // sends it as locale_check_version.
                       if (!String.IsNullOrEmpty(request.GameId) && request.GameId.Contains("WOWP"))
                        {
                            client.QueryString.Add("content_check_version", request.LocaleCheckVersion);
                        }
                        else
                        {
                            client.QueryString.Add("locale_check_version", request.LocaleCheckVersion);
                        }
                    }

                   if (!String.IsNullOrEmpty(request.LocaleLang))
                   {
                        // The language uses the same WOWP switch, going out as content_lang or
                        // locale_lang. It is sent even when LocaleCheckVersion is empty, because
                        // the two checks are independent.
                        if (!String.IsNullOrEmpty(request.GameId) && request.GameId.Contains("WOWP"))
                        {
                            client.QueryString.Add("content_lang", request.LocaleLang);
                        }
                        else
                        {
                            client.QueryString.Add("locale_lang", request.LocaleLang);
                        }
                    }

                   if (!String.IsNullOrEmpty(request.SdcontentCheckVersion))
                   {
                       client.QueryString.Add("sdcontent_check_version", request.SdcontentCheckVersion);
                   }

                   if (!String.IsNullOrEmpty(request.HdcontentCheckVersion))
                   {
                       client.QueryString.Add("hdcontent_check_version", request.HdcontentCheckVersion);
                   }

                   if (!String.IsNullOrEmpty(request.UdSoundCheckVersion))
                   {
                       client.QueryString.Add("udsound_check_version", request.UdSoundCheckVersion);
                   }

                   if (!String.IsNullOrEmpty(request.TmCheckVersion))
                   {
                       client.QueryString.Add("tm_check_version", request.TmCheckVersion);
                   }

                   if (!String.IsNullOrEmpty(request.WwlocaleCheckVersion))
                   {
                       client.QueryString.Add("wwlocale_check_version", request.WwlocaleCheckVersion);
                   }

                    Uri startUri = new Uri(request.Url);
                    // Resolved against request.Url in the same way as the other endpoints, so the
                    // same trailing-slash rule applies.
                    Uri webUri = new Uri(startUri, "api/v1/integrity_check/");

                    byte[] data = client.DownloadData(webUri);


                    string str = System.Text.Encoding.UTF8.GetString(data);


                    return TalnoNor.Manager.Serialize.DeserializeFromXmlString<IntegrityCheckResponse>(str);

               }


           }
           
           // Only a null request reaches this point.
           return null;
         
       }



    }
}
