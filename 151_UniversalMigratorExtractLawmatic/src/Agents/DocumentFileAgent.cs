/*
 * Feeds cached document file records to the agent pipeline and converts each one only when a
 * default API client is available. GetItemsAsync reads from the file cache, and conversion is
 * handed to the overload that takes the client.
 */
using System.Runtime.CompilerServices;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;

using UniversalMigrator.Common.Lawmatics.Agents;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

partial class DocumentFileAgent : Agent<DocumentFileJson, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile
        { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
        { protected get; init; }

    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath
        { protected get; init; }

    public required DocumentFileApiCache Cache
        { protected get; init; }

    public required DocumentFolderApiCache Folders
        { protected get; init; }

    protected override IAsyncEnumerable<object> ConvertItemAsync
        (DocumentFileJson Input, QueryExtractorInputContext InputContext)
    {
        // With no default client, each record converts to an empty sequence, so nothing is emitted
        // for it instead of an error being raised.
        IAsyncEnumerable<object> results = AsyncEnumerable.Empty<object>();

        if (ApiClients.DefaultClient is { } apiClient)
            results = ConvertItemAsync(Input, InputContext, apiClient);

        return results;
    }

    protected override IAsyncEnumerable<DocumentFileJson> GetItemsAsync
        (CancellationToken Token)
        => Cache;
}
