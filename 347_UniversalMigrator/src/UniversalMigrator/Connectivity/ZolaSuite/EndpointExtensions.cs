/*
 * Gives three kinds of endpoint a common ListAsync streaming method. List endpoints delegate
 * directly. Get-all endpoints fetch everything in one call and stream it, treating null as empty.
 * Query endpoints stream the items produced by their page walker.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using System.Net.Http;
using System.Collections.Concurrent;

using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public static class EndpointExtensions
{
    extension<TJson>(IListEndpoint<TJson> This)
    {
        public IAsyncEnumerable<TJson> ListAsync(CancellationToken Token = default)
        {
            return This.ListAsync(Token);
        }
    }

    extension<TJson>(IGetAllEndpoint<TJson> This)
    {
        public async IAsyncEnumerable<TJson> ListAsync(CancellationToken Token = default)
        {
            foreach (TJson x in EnumerableExtensions.EmptyIfNull((await This.GetAllAsync(Token).DefaultAwait())))
            {
                yield return x;
            }
        }
    }

    extension<TJson>(IQueryEndpoint<TJson> This)
    {
        public IAsyncEnumerable<TJson> ListAsync(CancellationToken Token = default)
        {
            return This.GetQueryAsync().AsItems(Token);
        }
    }
}
