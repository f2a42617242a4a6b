/*
 * Maps one List element: child elements fill the named properties, the Date and UserId attributes
 * are read from the List tag itself, and any loose text directly inside it lands in Text.
 */
using System.Text.Json;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot(ElementName = "List")]
public record List : DisplayRecord
{
    [XmlElement(ElementName = "ListId")]
    public required string? ListId { get; init; }
    [XmlElement(ElementName = "BaseId")]
    public required string? BaseId { get; init; }
    [XmlElement(ElementName = "Name")]
    public required string Name { get; init; }
    [XmlElement(ElementName = "Description")]
    public required string? Description { get; init; }
    /// <summary>
    /// Enabled stays the raw element text rather than a bool.
    /// </summary>
    [XmlElement(ElementName = "Enabled")]
    public required string Enabled { get; init; }
    /// <summary>
    /// Nested Items wrapper, which in turn holds the Item entries.
    /// </summary>
    [XmlElement(ElementName = "Items")]
    public required Items? Items { get; init; }
    [XmlAttribute(AttributeName = "Date")]
    public required string Date { get; init; }
    [XmlAttribute(AttributeName = "UserId")]
    public required string UserId { get; init; }
    [XmlText]
    public required string Text { get; init; }
}
