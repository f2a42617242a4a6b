/*
 * Maps one Modification XML element to an immutable record of four text fields: user id, creation
 * time, action and description. None of them is parsed or checked here.
 */
#nullable disable

using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.DocumentVersions;

[XmlRoot(ElementName = "Modification")]
public record Modification : System.DisplayRecord
{
    [XmlElement(ElementName = "UserId")]
    public string UserId { get; init; }

    [XmlElement(ElementName = "Created")]
    public string Created { get; init; }

    [XmlElement(ElementName = "Action")]
    public string Action { get; init; }

    [XmlElement(ElementName = "Description")]
    public string Description { get; init; }
}
