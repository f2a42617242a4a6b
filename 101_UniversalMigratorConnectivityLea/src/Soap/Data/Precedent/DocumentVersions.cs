/*
 * Maps a DocumentVersions XML element for XmlSerializer: the latest version id and its version
 * entries.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent;

using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot(ElementName = "DocumentVersions")]
public record DocumentVersions
{
    [XmlElement(ElementName = "LatestDocumentVersionId")]
    public required string LatestDocumentVersionId { get; init; }

    /// <summary>
    /// Each repeated DocumentVersion child becomes one list item, with no wrapper element.
    /// </summary>
    [XmlElement(ElementName = "DocumentVersion")]
    public required List<DocumentVersion> DocumentVersion { get; init; }
}
