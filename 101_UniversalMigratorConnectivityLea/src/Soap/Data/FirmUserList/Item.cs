/*
 * Maps an Item element for XmlSerializer; Text and Order stay raw strings, so Order is never
 * parsed as a number.
 */
using System.Text.Json;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot(ElementName = "Item")]
public record Item : DisplayRecord
{
    [XmlElement(ElementName = "Text")]
    public required string Text { get; init; }
    [XmlElement(ElementName = "Order")]
    public required string Order { get; init; }
}
