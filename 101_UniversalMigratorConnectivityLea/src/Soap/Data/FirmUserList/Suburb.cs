/*
 * XML-serializable record for one Suburb element: each property binds to a child element and stays
 * null when that element is absent.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot("Suburb")]
public record Suburb : DisplayRecord
{
    [XmlElement("Name")]
    public string? Name { get; init; }

    [XmlElement("State")]
    public string? State { get; init; }

    [XmlElement("Postcode")]
    public string? Postcode { get; init; }

    [XmlElement("Country")]
    public string? Country { get; init; }

    [XmlElement("Soundex")]
    public string? Soundex { get; init; }
}
