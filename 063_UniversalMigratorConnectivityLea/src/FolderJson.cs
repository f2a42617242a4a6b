/*
 * Recursive folder tree. Each folder has an id, a name, a set of document id strings and a set of
 * child folders. Both sets default to empty, not null.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Leap;

public record FolderJson : DisplayRecord
{
    public ImmutableHashSet<string> Documents { get; init; } = ImmutableHashSet.Create<string>();

    public string FolderId { get; init; } = default!;

    public string FolderName { get; init; } = default!;

    public ImmutableHashSet<FolderJson> Folders { get; init; } = ImmutableHashSet.Create<FolderJson>();

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(FolderId)
        .Data.Add(FolderName);
}
