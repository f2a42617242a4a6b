/*
 * Settings for the import enumeration: the source directory, target matter id, destination folder
 * parts and the file and folder filters, all defaulting to empty values.
 */
using System.Collections.Immutable;
using UniversalMigrator.Common.IxroNo;

namespace UniversalMigrator.Inject.IxroNo;

public record ImportEnumerableOptions : DisplayRecord
{
	public string Source_Path { get; init; } = String.Empty;

	public string Destination_MatterId { get; init; } = String.Empty;

	public ImmutableList<string> Destination_Folder { get; init; } = ImmutableList.Create<string>();

	public DocumentFileOptions FileOptions { get; init; } = new();

	public DocumentFolderOptions FolderOptions { get; init; } = new();
}
