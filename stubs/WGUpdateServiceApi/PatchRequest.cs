// Replacement for WGUpdateServiceApi.model.PatchRequest of the maker's library, which can't be had.
namespace WGUpdateServiceApi.model
{
    /// <summary>
    /// The update server's address and the part and versions to ask about.
    /// </summary>
    public class PatchRequest
    {
        public string Url { get; set; }
        public string Target { get; set; }
        public string ProtocolVer { get; set; }
        public string ClientVer { get; set; }
        public string ContentVer { get; set; }
        public string ContentLang { get; set; }
        public string Lang { get; set; }
        public string LauncherVer { get; set; }
        public string SdContentVer { get; set; }
        public string HdContentVer { get; set; }
        public string UdSoundVer { get; set; }
    }
}
