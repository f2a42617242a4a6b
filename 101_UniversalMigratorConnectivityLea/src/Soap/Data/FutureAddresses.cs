/*
 * Maps a FutureAddresses XML element into an immutable record. Hide, the default-address value and
 * both dates stay as raw, unparsed strings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data;

[XmlRoot(ElementName = "FutureAddresses")]
public record FutureAddresses : DisplayRecord
{
    [XmlElement(ElementName = "Hide")]
    public string Hide { get; init; }

    [XmlElement(ElementName = "DefaultAddress")]
    public string DefaultAddress { get; init; }

    [XmlElement(ElementName = "StartDate")]
    public string StartDate { get; init; }

    [XmlElement(ElementName = "EndDate")]
    public string EndDate { get; init; }

    /// <summary>
    /// There is no wrapper element here: each repeated Address child becomes one list entry, and
    /// the record itself never creates the list.
    /// </summary>
    [XmlElement(ElementName = "Address")]
    public List<Address> Address { get; init; }
}
