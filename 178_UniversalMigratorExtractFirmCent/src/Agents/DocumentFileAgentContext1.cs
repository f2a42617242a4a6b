/*
 * Immutable record carrying a matter, the chain of folder content entries leading to a document,
 * and that document.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;
using UniversalMigrator.Connectivity.FirmCentral.Matters.List;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal record DocumentFileAgentContext1 : DisplayRecord
{
    public MatterJson Matter { get; init; }

    /// <summary>
    /// Path defaults to an empty list, while Matter and Document are not required and stay unset
    /// unless an initializer assigns them.
    /// </summary>
    public ImmutableList<ContentJson> Path { get; init; } = [];

    public ContentJson Document { get; init; }
}
