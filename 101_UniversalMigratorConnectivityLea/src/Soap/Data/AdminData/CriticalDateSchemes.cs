/*
 * Top-level container that collects CriticalDateScheme entries and a Version attribute from the
 * root element.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "CriticalDateSchemes")]
public record CriticalDateSchemes : DisplayRecord, IEquatable<CriticalDateSchemes>
{
    /// <summary>
    /// Schemes appear as repeated sibling elements, with no wrapper element around them.
    /// </summary>
    [XmlElement(ElementName = "CriticalDateScheme")]
    public List<CriticalDateScheme>? CriticalDateScheme { get; init; }

    [XmlAttribute(AttributeName = "Version")]
    public string? Version { get; init; }
}
