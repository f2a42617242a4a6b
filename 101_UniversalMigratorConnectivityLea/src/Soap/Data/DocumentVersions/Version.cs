/*
 * Maps a Version XML element to an immutable record of ids, status and update data for
 * XmlSerializer. Only BaseVersion is typed as a number; every other value, including LastUpdate
 * and InstanceGuid, is kept as the raw element text.
 */
#nullable disable

using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.DocumentVersions;

[XmlRoot(ElementName = "Version")]
public record Version : System.DisplayRecord
{
    /// <summary>
    /// XmlSerializer parses this element as an integer, so non-numeric text makes deserialization
    /// fail, and a missing element leaves the value at 0.
    /// </summary>
    [XmlElement(ElementName = "BaseVersion")]
    public int BaseVersion { get; init; }

    [XmlElement(ElementName = "RecordId")]
    public string RecordId { get; init; }

    [XmlElement(ElementName = "UserId")]
    public string UserId { get; init; }

    [XmlElement(ElementName = "FirmId")]
    public string FirmId { get; init; }

    [XmlElement(ElementName = "StaffId")]
    public string StaffId { get; init; }

    [XmlElement(ElementName = "LastUpdate")]
    public string LastUpdate { get; init; }

    [XmlElement(ElementName = "Status")]
    public string Status { get; init; }

    [XmlElement(ElementName = "InstanceGuid")]
    public string InstanceGuid { get; init; }

    [XmlElement(ElementName = "ModifiedUserId")]
    public string ModifiedUserId { get; init; }

    [XmlElement(ElementName = "ModifiedStaffId")]
    public string ModifiedStaffId { get; init; }
}
