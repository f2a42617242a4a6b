#nullable disable

using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.DocumentVersions;

[XmlRoot(ElementName = "Modifications")]
public record Modifications : System.DisplayRecord
{
    /// <summary>
    /// A single member, so only one Modification element is mapped.
    /// </summary>
    [XmlElement(ElementName = "Modification")]
    public Modification Modification { get; init; }
}
