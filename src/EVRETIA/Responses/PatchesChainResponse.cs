/*
 * Describes the XML shape of a patches-chain reply: a protocol root holds patches_chain, which
 * holds patch elements, each with its part and target version.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TalnoNor.EVRETIA.Responses
{
    [XmlRoot(ElementName = "patch")]
    public class Patch
    {
        [XmlElement(ElementName = "part")]
        public string Part { get; set; }
        [XmlElement(ElementName = "version_to")]
        public string Version_to { get; set; }
    }

    [XmlRoot(ElementName = "patches_chain")]
    public class Patches_chain
    {
        /// <summary>
        /// Each patch element directly under patches_chain becomes one list item, with no wrapper
        /// element.
        /// </summary>
        [XmlElement(ElementName = "patch")]
        public List<Patch> Patch { get; set; }
    }

    [XmlRoot(ElementName = "protocol")]
    public class PatchesChainResponse
    {
        [XmlElement(ElementName = "patches_chain")]
        public Patches_chain Patches_chain { get; set; }
    }
}
