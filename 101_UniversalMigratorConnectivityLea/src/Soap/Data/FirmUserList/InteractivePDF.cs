/*
 * Maps the InteractivePDF XML element to a record whose two child values, including NextAlert, are
 * kept as raw strings.
 */
using System.Xml.Serialization;
#nullable disable
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot(ElementName = "InteractivePDF")]
public record InteractivePDF : DisplayRecord
{

    [XmlElement(ElementName = "DisabledForUser")]
    public string DisabledForUser { get; init; }

    [XmlElement(ElementName = "NextAlert")]
    public string NextAlert { get; init; }
}
