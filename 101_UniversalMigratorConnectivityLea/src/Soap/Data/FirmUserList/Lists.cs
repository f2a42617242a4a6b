/*
 * Collects every List child of a Lists element into one flat list, with no extra wrapper per
 * entry.
 */
using System.Text.Json;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot(ElementName = "Lists")]
public record Lists : DisplayRecord
{
    [XmlElement(ElementName = "List")]
    public required List<List>? List { get; init; }
}
