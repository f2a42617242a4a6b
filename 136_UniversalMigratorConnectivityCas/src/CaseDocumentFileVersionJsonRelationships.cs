/*
 * Holds a file version's links to its case document and its uploader as nullable string-keyed
 * references.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

public record CaseDocumentFileVersionJsonRelationships : JsonRecord
{
	public ItemIdReferenceJson<string>? Case_Document { get; init; }
	public ItemIdReferenceJson<string>? Uploaded_By { get; init; }
}
