/*
 * Maps a DocumentVersions XML element to a record holding the latest version id and all of its
 * version entries.
 */
#nullable disable

using System.Collections.Generic;

using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.DocumentVersions;

[XmlRoot(ElementName = "DocumentVersions")]
public record DocumentVersions : System.DisplayRecord
{
    [XmlElement(ElementName = "LatestDocumentVersionId")]
    public string LatestDocumentVersionId { get; init; }

    /// <summary>
    /// With no wrapper element, each repeated DocumentVersion child fills this list in document
    /// order.
    /// </summary>
    [XmlElement(ElementName = "DocumentVersion")]
    public List<DocumentVersion> DocumentVersion { get; init; }
}
