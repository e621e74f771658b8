// Replacement for the maker's WGUpdateServiceApi library, which can't be had: WgUpdateService,
// PatchRequest and PatchResponse with the members that TalnoNor calls, written from its callers.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Serialization;
using WGUpdateServiceApi.model;

namespace WGUpdateServiceApi
{
    /// <summary>
    /// Asks a game's update server which version follows the one in the request.
    /// </summary>
    public class WgUpdateService
    {
        private readonly PatchRequest request;

        public WgUpdateService(PatchRequest request)
        {
            this.request = request;
        }

        /// <summary>
        /// Sends a GET to the request's Url with its non-empty fields as query parameters and reads
        /// the server's XML answer. A failed download or an answer that isn't that XML throws.
        /// </summary>
        public PatchResponse GetPatchResponce()
        {
            using (var client = new WebClient())
            {
                Add(client, "target", request.Target);
                Add(client, "protocol_ver", request.ProtocolVer);
                Add(client, "client_ver", request.ClientVer);
                Add(client, "content_ver", request.ContentVer);
                Add(client, "content_lang", request.ContentLang);
                Add(client, "lang", request.Lang);
                Add(client, "launcher_ver", request.LauncherVer);
                Add(client, "sdcontent_ver", request.SdContentVer);
                Add(client, "hdcontent_ver", request.HdContentVer);
                Add(client, "udsound_ver", request.UdSoundVer);

                string answer = Encoding.UTF8.GetString(client.DownloadData(new Uri(request.Url)));
                using (var reader = new StringReader(answer))
                {
                    return (PatchResponse)new XmlSerializer(typeof(PatchResponse)).Deserialize(reader);
                }
            }
        }

        private static void Add(WebClient client, string name, string value)
        {
            if (!String.IsNullOrEmpty(value))
            {
                client.QueryString.Add(name, value);
            }
        }
    }
}
