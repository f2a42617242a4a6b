/*
 * Adapts the parameterless AsyncQuery stream to a per-client form. The override takes the default
 * API client and user from ApiClients, passes them to the abstract overload, and streams its
 * results through unchanged.
 */
using Microsoft.Graph.Models;

using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Graph.Agents;
using UniversalMigrator.Connectivity.Graph;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Graph.Agents;

internal abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected abstract IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, DirectoryObject User, CancellationToken Token);

    protected override async IAsyncEnumerable<TJson> GetValuesAsync([EnumeratorCancellation] CancellationToken Token) {
        // If either default is absent, nothing is queried and the stream ends empty.
        if (ApiClients.DefaultClient is ApiClient Client
            && ApiClients.DefaultUser is DirectoryObject User) {
            await foreach (TJson Json in GetValuesAsync(Client, User, Token).DefaultAwait()) {
                yield return Json;
            }
        }
    }
}
