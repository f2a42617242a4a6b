/*
 * Immutable record for one content item found inside a folder tree, holding the item, its direct
 * parent and the chain of items leading to it; unlike the other contexts, it carries no API
 * client.
 */
using System.Collections.Immutable;
using JetBrains.Annotations;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

/// <summary>A context for a <see cref="ContentJson"/> (document in container) in a <see cref="Container3"/> (matter).</summary>
[PublicAPI]
internal record DocumentFileAgentContext4Json : DisplayRecord
{
    public required string                                  DirectParentId      { get; init; }   
    public required ContentFolderType                       DirectParentType    { get; init; }   
    /// <summary>
    /// Path holds the items and PathNames holds names as a separate array; nothing here makes them
    /// the same length or order.
    /// </summary>
    public required ImmutableArray<ContentJson>             Path                { get; init; }   
    public required ImmutableArray<string>                  PathNames           { get; init; }   
    public required ContentJson                             Item                { get; init; }
}
