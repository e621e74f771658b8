/*
 * XmlSerializer mappings for the integrity-check reply: a protocol root with name and version
 * attributes, a torrents element holding a list of torrent entries, and a web_seeds element. Each
 * torrent carries its files, part and version as strings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TalnoNor.EVRETIA.Responses
{
    [XmlRoot(ElementName = "torrent")]
    public class Torrent
    {
        /// <summary>
        /// Repeated file elements directly under torrent, with no wrapper element, collect into
        /// this list.
        /// </summary>
        [XmlElement(ElementName = "file")]
        public List<string> File { get; set; }
        [XmlElement(ElementName = "part")]
        public string Part { get; set; }
        [XmlElement(ElementName = "version")]
        public string Version { get; set; }
    }

    [XmlRoot(ElementName = "torrents")]
    public class Torrents
    {
        [XmlElement(ElementName = "torrent")]
        public List<Torrent> Torrent { get; set; }
        [XmlElement(ElementName = "private_ptp_enabled")]
        public string Private_ptp_enabled { get; set; }
    }

    /// <summary>
    /// This class has no members, so any content inside web_seeds is dropped on read.
    /// </summary>
    [XmlRoot(ElementName = "web_seeds")]
    public class Web_seeds
    {
    }

    [XmlRoot(ElementName = "protocol")]
    public class IntegrityCheckResponse
    {
        [XmlElement(ElementName = "torrents")]
        public Torrents Torrents { get; set; }
        [XmlElement(ElementName = "web_seeds")]
        public Web_seeds Web_seeds { get; set; }
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }
        [XmlAttribute(AttributeName = "version")]
        public string Version { get; set; }
    }
}
