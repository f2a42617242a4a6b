/*
 * Immutable copy-folder settings: one FilterOptions for documents, one for folders, and
 * import-root subfolder names, all defaulting to new or empty values.
 */
using System.Collections.Immutable;
using UniversalMigrator.Common.IxroNo.Wpf;

namespace UniversalMigrator.Inject.IxroNo.Wpf;

public record CopyFolderOptions : DisplayRecord
{
    public FilterOptions Documents { get; init; } = new();

    public FilterOptions Folders { get; init; } = new();

    public ImmutableList<string> Import_Root_Subfolder { get; init; } = ImmutableList<string>.Empty;
}
