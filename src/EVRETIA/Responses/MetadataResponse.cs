/*
 * XmlSerializer mappings for the metadata reply: a protocol root whose child elements map to
 * string properties, with name and version read from its attributes. Link and Image take their
 * values from attributes, and Link also takes the element's text. Launch_options and Metadata have
 * no members, so only whether those elements are present is recorded.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TalnoNor.EVRETIA.Responses
{
    [XmlRoot(ElementName = "image")]
    public class Image
    {
        [XmlAttribute(AttributeName = "for")]
        public string For { get; set; }
        [XmlAttribute(AttributeName = "src")]
        public string Src { get; set; }
    }

    [XmlRoot(ElementName = "link")]
    public class Link
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }
        /// <summary>
        /// XmlText holds the element's text content, while name and image come from attributes of
        /// the same element.
        /// </summary>
        [XmlText]
        public string Text { get; set; }
        [XmlAttribute(AttributeName = "image")]
        public string Image { get; set; }
    }


    [XmlRoot(ElementName = "launch_options")]
    public class Launch_options
    {
    }

    [XmlRoot(ElementName = "metadata")]
    public class Metadata
    {
    }

    [XmlRoot(ElementName = "protocol")]
    public class MetadataResponse
    {
        [XmlElement(ElementName = "app_id")]
        public string App_id { get; set; }
        [XmlElement(ElementName = "chain_id")]
        public string Chain_id { get; set; }
        [XmlElement(ElementName = "metadata_version")]
        public string Metadata_version { get; set; }
        [XmlElement(ElementName = "default_language")]
        public string Default_language { get; set; }
        /// <summary>
        /// Mapped to _Name because Name already holds the name attribute; the element and the
        /// attribute can carry different values.
        /// </summary>
        [XmlElement(ElementName = "name")]
        public string _Name { get; set; }
        [XmlElement(ElementName = "executable_name")]
        public string Executable_name { get; set; }
        [XmlElement(ElementName = "launch_options")]
        public Launch_options Launch_options { get; set; }
        [XmlElement(ElementName = "mutex_name")]
        public string Mutex_name { get; set; }
        [XmlElement(ElementName = "app_state")]
        public string App_state { get; set; }
        [XmlElement(ElementName = "content_service_url")]
        public string Content_service_url { get; set; }
        /// <summary>
        /// Repeated metadata elements directly under protocol each become an empty Metadata entry,
        /// so only their count survives.
        /// </summary>
        [XmlElement(ElementName = "metadata")]
        public List<Metadata> Metadata { get; set; }
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }
        [XmlAttribute(AttributeName = "version")]
        public string Version { get; set; }
    }
}
