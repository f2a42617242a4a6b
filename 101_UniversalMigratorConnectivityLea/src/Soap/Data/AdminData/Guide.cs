/*
 * Binds one Guide XML element, taking each property from the child element of the same name;
 * BLFLMapping collects these into its Guide list.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "Guide")]
public record Guide : DisplayRecord
{
    [XmlElement(ElementName = "Id")]
    public string Id { get; init; }
    [XmlElement(ElementName = "Title")]
    public string Title { get; init; }
    [XmlElement(ElementName = "MatterTypeId")]
    public string MatterTypeId { get; init; }
    [XmlElement(ElementName = "State")]
    public string State { get; init; }
    [XmlElement(ElementName = "OsUnique")]
    public string OsUnique { get; init; }
}
