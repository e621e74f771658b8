/*
 * Holds the query values of a patches-chain request. Every value is a string set by the caller,
 * and none is checked here.
 */
namespace TalnoNor.EVRETIA.Requests
{
    /// <summary>
    /// Query of api/v1/patches_chain/ on the update server at Url: the versions the client has now.
    /// </summary>
    public class PatchesChainRequest
    {
        public string Url { get; set; }
        public string ProtocolVersion { get; set; }
        /// <summary>
        /// This is a string here, unlike the ClientType enum of the client model.
        /// </summary>
        public string ClientType { get; set; }
        public string Lang { get; set; }
        public string MetadataVersion { get; set; }
        public string MetadataProtocolVersion { get; set; }
        public string ChainId { get; set; }
        public string InstallationId { get; set; }
        public string GameId { get; set; }
        /// <summary>
        /// This and the other CurrentVersion fields give the installed version of each part.
        /// </summary>
        public string ClientCurrentVersion { get; set; }
        public string HdcontentCurrentVersion { get; set; }
        public string UdSoundCurrentVersion { get; set; }
        public string LocaleCurrentVersion { get; set; }
        public string SdcontentCurrentVersion { get; set; }
        public string TmCurrentVersion { get; set; }
        public string WwlocaleCurrentVersion { get; set; }
        public string Win32CurrentVersion { get; set; }
    }
}
