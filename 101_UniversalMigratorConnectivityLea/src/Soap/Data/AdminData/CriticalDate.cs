/*
 * Holds one critical date as XmlSerializer reads or writes it, with each property bound to the
 * child element named in its XmlElement attribute. Every value except DateCalculation stays a raw
 * string, so the status, flag, order and percentage fields are not parsed or checked here.
 * Instances are nested under CriticalDates.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "CriticalDate")]
public record CriticalDate : DisplayRecord, IEquatable<CriticalDate>
{
    [XmlElement(ElementName = "CriticalDateId")]
    public string? CriticalDateId { get; init; }

    [XmlElement(ElementName = "SaveToDatabaseColumn")]
    public string? SaveToDatabaseColumn { get; init; }

    [XmlElement(ElementName = "Name")]
    public string? Name { get; init; }

    [XmlElement(ElementName = "DisplayName")]
    public string? DisplayName { get; init; }

    [XmlElement(ElementName = "JSName")]
    public string? JSName { get; init; }

    [XmlElement(ElementName = "Status")]
    public string? Status { get; init; }

    [XmlElement(ElementName = "ConfirmStatus")]
    public string? ConfirmStatus { get; init; }

    [XmlElement(ElementName = "IsConfirmable")]
    public string? IsConfirmable { get; init; }

    [XmlElement(ElementName = "Order")]
    public string? Order { get; init; }

    [XmlElement(ElementName = "DateCalculation")]
    public DateCalculation? DateCalculation { get; init; }

    [XmlElement(ElementName = "Default")]
    public string? Default { get; init; }

    /// <summary>
    /// The element name has an underscore that the property name drops. The XmlElement name, not
    /// the property name, decides which element is matched.
    /// </summary>
    [XmlElement(ElementName = "Value_FieldId")]
    public string? ValueFieldId { get; init; }

    [XmlElement(ElementName = "Confirmed_FieldId")]
    public string? ConfirmedFieldId { get; init; }

    [XmlElement(ElementName = "CompPercent")]
    public string? CompPercent { get; init; }
}
