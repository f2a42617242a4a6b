/*
 * Maps a replacement element to its repeated tag children, with no added display data.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UniversalMigrator.Extract.Jalravel.Xml;

[XmlRoot(ElementName = "replacement")]
public record Replacement : DisplayRecord
{
    [XmlElement(ElementName = "tag")]
    public List<Tag> Tags { get; init; }
}
