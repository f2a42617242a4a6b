/*
 * Holds the CustomField elements of one document, plus the DocName and TableName attributes and
 * any text content.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot("CustomFields")]
public record CustomFields : DisplayRecord
{
    /// <summary>
    /// XmlElement on a list reads each repeated CustomField element as one item, with no wrapping
    /// element.
    /// </summary>
    [XmlElement("CustomField")]
    public required List<CustomField> CustomField { get; init; }

    [XmlAttribute("DocName")]
    public required string? DocName { get; init; }

    [XmlAttribute("TableName")]
    public required string? TableName { get; init; }

    [XmlText]
    public required string? Text { get; init; }
}
