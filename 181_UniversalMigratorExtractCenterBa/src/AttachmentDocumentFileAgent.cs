using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CenterBase.Agents;

internal class AttachmentDocumentFileAgent : DefinitionAgentBase<Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }

    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

    public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }

    public required ResolvedAttachmentDefinitionCache Definition { protected get; init; }

    /// <summary>
    /// Each item issues web requests, so concurrency is capped at the shared web request limit
    /// rather than left unbounded.
    /// </summary>
    protected override int? Maximum_Concurrent_Items()
    {
        return AgentConcurrency.WebRequests;
    }

    protected override IAsyncEnumerable<ObjectInstanceJson> GetItemsAsync(CancellationToken Token)
    {
        // Both null arguments pass no narrowing options, so the listing relies only on the
        // attachment definition and its fields.
        return ExtractItemsAsync(Definition.Value, Definition.Fields, null, null, Token);
    }
}
