/*
 * Immutable record holding what is needed to handle one document: the API client passed as a
 * constructor argument, plus required init-only IDs for the document's parent and its direct
 * parent.
 */
using JetBrains.Annotations;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

/// <summary>A context for a <see cref="ContentJson"/> (document) member in a <see cref="Container3"/> (matter).</summary>
internal record DocumentAgentContext4([PublicAPI]ApiClient ApiClient) : DisplayRecord
{
    public required string              DocumentParentId    { get; init; }
    public required string              DocumentParentType  { get; init; }
    public required string              DirectParentId      { get; init; }
    /// <summary>
    /// The direct parent's kind is a ContentFolderType, while DocumentParentType is a plain string.
    /// </summary>
    public required ContentFolderType   DirectParentType    { get; init; }
    public required ContentJson         Document            { get; init; }
}
