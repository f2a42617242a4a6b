/*
 * Maps the LeapAuth XML element to a record. The FirmLinked, UserLinked and ReAuthRequired values
 * stay as raw strings, so callers must interpret their text.
 */
using System.Xml.Serialization;
#nullable disable
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot(ElementName = "LeapAuth")]
public record LeapAuth : DisplayRecord
{

    [XmlElement(ElementName = "FirmLinked")]
    public string FirmLinked { get; init; }

    [XmlElement(ElementName = "UserLinked")]
    public string UserLinked { get; init; }

    [XmlElement(ElementName = "ReAuthRequired")]
    public string ReAuthRequired { get; init; }

    [XmlElement(ElementName = "Email")]
    public string Email { get; init; }
}
