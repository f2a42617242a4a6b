// Not in the repository: the enumerator settings that both IxroNo extract agents (Clio here,
// NetDocuments in 326) read; written from those callers.
using System.Collections.Immutable;
using UniversalMigrator.Common.IxroNo;

namespace UniversalMigrator.Extract.IxroNo;

public record ExportEnumerableOptions<TMatterId> : DisplayRecord
{
	public string Destination_Path { get; init; } = String.Empty;

	public DocumentFileOptions FileOptions { get; init; } = new();

	public DocumentFolderOptions FolderOptions { get; init; } = new();

	public ImmutableArray<TMatterId> Source_MatterIds { get; init; } = ImmutableArray<TMatterId>.Empty;

	public bool Source_MatterIds_Include_All { get; init; }
}
