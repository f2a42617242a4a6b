/*
 * Defines a document file listing result: an optional array of file records, a total count and a
 * HasUnlinkedCSA flag.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record DocumentFileListJson : JsonRecord
{
	public ImmutableArray<DocumentFileJson>? DocumentList { get; init; }

	public long TotalCount { get; init; }

	public bool HasUnlinkedCSA { get; init; }
}
