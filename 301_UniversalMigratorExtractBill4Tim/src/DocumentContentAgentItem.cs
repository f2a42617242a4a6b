/*
 * Pairs a fetched document content item with its ancestor chain and its root folder's id, type and
 * path, all set at creation.
 */
namespace UniversalMigrator.Extract.Bill4Time.Agents;

using System.Collections.Immutable;
using Connectivity.Bill4Time;

/// <summary>
///     Helps with:
///     <see cref="DocumentContentAgentItem.FullPath" /> and <see cref="DocumentContentAgentItem.FolderRootPath" />
///     as a <see cref="DocumentContentJson" /> doesn't have these properties.
/// </summary>
public record DocumentContentAgentItem : DisplayRecord
{
    public required DocumentContentJson Item { get; init; }

    public required ImmutableArray<DocumentContentJson> FullPath { get; init; }

    /// <summary>
    /// The root id can be null even though its type is required.
    /// </summary>
    public required string? FolderRootId { get; init; }

    public required string FolderRootType { get; init; }

    public required ImmutableArray<DocumentContentJson> FolderRootPath { get; init; }

    /// <summary>
    /// Debugger output shows the wrapped item's id, type and name.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Id.Add(Item.Id).Type.Add(Item.Type).Data.Add(Item.Name);
}
