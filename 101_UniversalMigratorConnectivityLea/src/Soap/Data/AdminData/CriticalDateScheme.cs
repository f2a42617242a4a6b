/*
 * Holds one critical date scheme: its identifier, name, delete code and description, and the
 * nested CriticalDates block that lists its dates. DeleteCode also satisfies the IDeleteCode
 * interface.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "CriticalDateScheme")]
public record CriticalDateScheme : DisplayRecord, IDeleteCode, IEquatable<CriticalDateScheme>
{
    [XmlElement(ElementName = "CriticalDateSchemeId")]
    public string CriticalDateSchemeId { get; init; }

    [XmlElement(ElementName = "Name")]
    public string? Name { get; init; }

    [XmlElement(ElementName = "DeleteCode")]
    public string? DeleteCode { get; init; }

    [XmlElement(ElementName = "DeleteDescription")]
    public string? DeleteDescription { get; init; }

    [XmlElement(ElementName = "CriticalDates")]
    public CriticalDates? CriticalDates { get; init; }
}
