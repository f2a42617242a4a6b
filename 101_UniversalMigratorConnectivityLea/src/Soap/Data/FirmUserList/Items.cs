/*
 * Collects the repeated Item children of an Items element, in document order, into one list.
 */
using System.Text.Json;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot(ElementName = "Items")]
public record Items : DisplayRecord
{
    [XmlElement(ElementName = "Item")]
    public required List<Item>? Item { get; init; }
}
