using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Extract.Alfresco.Agents;

/// <summary>
/// Immutable record, so each step of the tree walk derives a new context with a with-expression
/// instead of mutating a shared one.
/// </summary>
internal record DocumentTreeContext : DisplayRecord
{
    public required ImmutableArray<string> FolderPath { get; init; }
    public required ImmutableArray<object> ObjectPath { get; init; }

    public required object Content { get; init; }
    public required object Parent { get; init; }
    public required NodeJson DocumentContent_Item { get; init; }
    public required string DocumentContent_Parent_Id { get; init; }
    public required string DocumentContent_Parent_Type { get; init; }
    public required string Note_Parent_Id { get; init; }
    public required string Note_Parent_Type { get; init; }
    public required string Tag_Parent_Id { get; init; }
    public required string Tag_Parent_Type { get; init; }
    public required long? Version_DisplayOrder { get; init; }
}
internal static class DocumentTreeContextExtensions
{
    /// <summary>
    /// Returns the unchanged context when Error is null, as the tree walk goes on from it.
    /// Otherwise it returns a copy with only Content replaced by the exception, leaving the paths
    /// and parent references as they were.
    /// </summary>
    public static DocumentTreeContext WithError(this DocumentTreeContext This, Exception? Error) => Error switch {
        not null => This with { Content = Error },
        null => This,
    };
}
