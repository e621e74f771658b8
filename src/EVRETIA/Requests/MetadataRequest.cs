namespace TalnoNor.EVRETIA.Requests
{
    /// <summary>
    /// Query of api/v1/metadata/ on the update server at Url.
    /// </summary>
    public class MetadataRequest
    {
        public string Url { get; set; }
        public string Guid { get; set; }
        public string ChainId { get; set; }
        public string ProtocolVersion { get; set; }
    }
}
