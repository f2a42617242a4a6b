/*
 * Extends the document context with one version of that document, so the record also carries the
 * API client and the parent IDs.
 */
using JetBrains.Annotations;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;
using UniversalMigrator.Connectivity.FirmCentral.Document.Versions;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

/// <summary>A context for a <see cref="VersionJson"/> (version) member in a <see cref="Container3"/> (matter).</summary>
internal record DocumentVersionAgentContext4([PublicAPI]ApiClient ApiClient) : DocumentAgentContext4(ApiClient)
{
    public required VersionJson             Version         { get; init; }
    /// <summary>
    /// No range is enforced for the index, and Version_IsLatest is stored on its own rather than
    /// worked out from it.
    /// </summary>
    public required long                    Version_Index   { get; init; }
    public required bool                    Version_IsLatest { get; init; }
}
