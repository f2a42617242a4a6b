/*
 * Wraps a Calculations XML element that holds a single Calculation child.
 */
#region

using System.Xml.Serialization;

#endregion

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

[XmlRoot(ElementName = "Calculations")]
public record Calculations : DisplayRecord, IEquatable<Calculations>
{
    /// <summary>
    /// Maps one child element, not a list of them.
    /// </summary>
    [XmlElement(ElementName = "Calculation")]
    public Calculation Calculation { get; init; }
}
