/*
 * Holds the TableId and FieldId elements under DateCalculation. Both are typed object rather than
 * string, so neither is read as plain text.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "DateCalculation")]
public record DateCalculation : DisplayRecord, IEquatable<DateCalculation>
{
    [XmlElement(ElementName = "TableId")]
    public object? TableId { get; init; }

    [XmlElement(ElementName = "FieldId")]
    public object? FieldId { get; init; }
}
