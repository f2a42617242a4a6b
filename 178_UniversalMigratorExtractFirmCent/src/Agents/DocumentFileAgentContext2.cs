/*
 * Immutable record describing one content item together with its owning parent, its direct parent
 * folder, and the folder chain leading to it, both as entries and as names.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal record DocumentFileAgentContext2 : DisplayRecord
{
    public required string ParentId { get; init; }

    public required string ParentType { get; init; }

    public required string DirectParentId { get; init; }

    public required ContentFolderType DirectParentType { get; init; }

    /// <summary>
    /// Path and PathNames are stored separately; nothing here checks that they stay the same
    /// length.
    /// </summary>
    public required ImmutableArray<ContentJson> Path { get; init; }

    public required ImmutableArray<string> PathNames { get; init; }

    public required ContentJson Item { get; init; }
}
