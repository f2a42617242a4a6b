/*
 * Maps one Field XML element for XmlSerializer, adding field, table, name, format, value and order
 * data to what DisplayRecord carries.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent;

using System.Xml.Serialization;

[XmlRoot(ElementName = "Field")]
public record Field : DisplayRecord
{
    [XmlElement(ElementName = "FieldId")]
    public required string FieldId { get; init; }

    [XmlElement(ElementName = "TableId")]
    public required string TableId { get; init; }

    /// <summary>
    /// Format and Value are typed as object, so their content is not parsed into a fixed type.
    /// </summary>
    [XmlElement(ElementName = "Format")]
    public required object Format { get; init; }
    [XmlElement(ElementName = "Name")]
    public required string Name { get; init; }

    [XmlElement(ElementName = "Value")]
    public required object Value { get; init; }

    [XmlElement(ElementName = "Order")]
    public required long Order { get; init; }
}
