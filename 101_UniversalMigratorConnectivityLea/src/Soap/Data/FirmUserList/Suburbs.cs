/*
 * Maps a Suburbs element: its repeated Suburb children go into one list, Name and Version are read
 * from its attributes, and any direct text content lands in Text.
 */
using System.Text.Json;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot(ElementName = "Suburbs")]
public record Suburbs : DisplayRecord
{
    [XmlElement(ElementName = "Suburb")]
    public required List<Suburb>? Suburb { get; init; }
    [XmlAttribute(AttributeName = "Name")]
    public required string Name { get; init; }
    [XmlAttribute(AttributeName = "Version")]
    public required string Version { get; init; }
    [XmlText]
    public required string Text { get; init; }
}
