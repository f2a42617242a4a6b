/*
 * Binds a BLFLMapping XML element: each Guide child element fills the list, the Version attribute
 * sets a string, and bare text sets Text.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "BLFLMapping")]
public record BLFLMapping : DisplayRecord
{
    [XmlElement(ElementName = "Guide")]
    public List<Guide> Guide { get; init; }
    [XmlAttribute(AttributeName = "Version")]
    public string Version { get; init; }
    [XmlText]
    public string? Text { get; init; }
}
