/*
 * Groups the critical dates of one scheme with a Version attribute.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "CriticalDates")]
public record CriticalDates : DisplayRecord, IEquatable<CriticalDates>
{
    [XmlElement(ElementName = "CriticalDate")]
    public List<CriticalDate>? CriticalDate { get; init; }

    [XmlAttribute(AttributeName = "Version")]
    public string? Version { get; init; }

    /// <summary>
    /// Captures any bare text inside the CriticalDates element.
    /// </summary>
    [XmlText]
    public string? Text { get; init; }
}
