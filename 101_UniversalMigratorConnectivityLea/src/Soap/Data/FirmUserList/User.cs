/*
 * XML-serializable User element, carrying only its UserId text.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot("User")]
public record User : DisplayRecord
{
    [XmlElement("UserId")]
    public string? UserId { get; init; }
}
