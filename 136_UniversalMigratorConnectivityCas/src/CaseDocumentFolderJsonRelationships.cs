/*
 * Holds a folder's nullable references to its case, its uploader and a DocumentFolder, each keyed
 * by string.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

public record CaseDocumentFolderJsonRelationships : JsonRecord
{
	public ItemIdReferenceJson<string>? Case { get; init; }
	public ItemIdReferenceJson<string>? Uploader { get; init; }
	public ItemIdReferenceJson<string>? DocumentFolder { get; init; }
}
