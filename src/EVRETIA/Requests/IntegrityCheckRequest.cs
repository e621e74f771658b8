namespace TalnoNor.EVRETIA.Requests
{
    /// <summary>
    /// Query of api/v1/integrity_check/ on the update server at Url: the versions whose reference
    /// torrents are wanted.
    /// </summary>
    public class IntegrityCheckRequest
    {
        public string Url { get; set; }
        public string ProtocolVersion { get; set; }
        public string GameId { get; set; }
        public string InstallationId { get; set; }
        public string ClientCheckVersion { get; set; }
        public string LocaleCheckVersion { get; set; }
        public string LocaleLang { get; set; }
        public string SdcontentCheckVersion { get; set; }
        public string HdcontentCheckVersion { get; set; }
        public string UdSoundCheckVersion { get; set; }
        public string TmCheckVersion { get; set; }
        public string WwlocaleCheckVersion { get; set; }
    }
}
