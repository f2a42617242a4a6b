/*
 * Fetches document register entries one matter at a time. Each id in the matter cache drives its
 * own list request. The requests are run through ConvertAsync with AgentConcurrency.WebRequests as
 * its concurrency setting. Every returned batch is flattened into a single stream of entries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

class DocumentRegisterSearchQuery_ByMatter : ApiQuery<DocumentRegisterSearchJson> {

    /// <summary>
    /// Must be supplied at construction; its SafeValues are the matter ids sent to the list call.
    /// </summary>
    public required MatterIdCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<DocumentRegisterSearchJson> GetValuesAsync(
            IApiClient ApiClient, CancellationToken Token) {

        // The cast exposes the cache's values as a plain string sequence so they can be turned
        // into an async stream.
        var Batches = ((IEnumerable<string>)Cache.SafeValues).ToAsyncEnumerable()
            .ConvertAsync(
                x => ApiClient.DocumentRegister.ListAsync(x, Token),
                () => AgentConcurrency.WebRequests)
            .DefaultAwait();

        await foreach (var Values in Batches) {
            foreach (var Value in Values.EmptyIfNull()) {
                yield return Value;
            }
        }
    }
}
