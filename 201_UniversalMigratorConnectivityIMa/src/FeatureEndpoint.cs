/*
 * Fetches the customer's feature switches as a map from name to flag.
 */
using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.IManageWork;

public class FeatureEndpoint : Endpoint
{
    public async Task<System.Collections.Immutable.ImmutableDictionary<string, bool>> ListAsync(long CustomerId, CancellationToken Token = default)
    {
        var TheUrl = WorkOrWebUri($"{c.customers}/{CustomerId}/{c.features}");
        // A missing response or Data flows as null into EmptyIfNull. Keys are rebuilt with an
        // invariant, case-insensitive comparer, so lookups ignore case; keys that differ only in
        // case must carry the same value, or the build throws.
        return ((await GetResponseItemAsync<System.Collections.Immutable.ImmutableDictionary<string, bool>>(ApiClient.DefaultSender, TheUrl, Token).DefaultAwait())?.Data)
            .EmptyIfNull()
            .ToImmutableDictionary(x => x.Key, x => x.Value, StringComparer.InvariantCultureIgnoreCase);
    }
}
