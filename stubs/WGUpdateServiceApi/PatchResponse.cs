// Replacement for WGUpdateServiceApi.model.PatchResponse of the maker's library, which can't be had.
using System.Xml.Serialization;

namespace WGUpdateServiceApi.model
{
    /// <summary>
    /// The update server's answer: the version that the asked one updates to, null when there is
    /// none after it.
    /// </summary>
    [XmlRoot(ElementName = "protocol")]
    public class PatchResponse
    {
        [XmlElement(ElementName = "version_to")]
        public string VersionTo { get; set; }
    }
}
