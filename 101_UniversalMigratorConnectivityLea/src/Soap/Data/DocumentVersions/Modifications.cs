#nullable disable

using System.Collections.Generic;

using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.DocumentVersions;

[XmlRoot(ElementName = "Modifications")]
public record Modifications : System.DisplayRecord
{
    /// <summary>
    /// No wrapper element: every Modification element under the root is kept, in order.
    /// </summary>
    [XmlElement(ElementName = "Modification")]
    public List<Modification> Modification { get; init; }
}
