/*
 * Record with the direct parent, path and item members of DocumentFileAgentContext3, but without
 * its API client and document-parent members.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal record DocumentFileAgentContext3Json : DisplayRecord
{
    public required string DirectParentId { get; init; }

    /// <summary>
    /// The direct parent's type is a ContentFolderType value, while the item itself stays a
    /// ContentJson.
    /// </summary>
    public required ContentFolderType DirectParentType { get; init; }

    public required ImmutableArray<ContentJson> Path { get; init; }

    public required ImmutableArray<string> PathNames { get; init; }

    public required ContentJson Item { get; init; }
}
