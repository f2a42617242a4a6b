/*
 * Declares contracts for read-only endpoints over JSON records of type TJson: fetch one record by
 * Id, stream every record as an async sequence, or obtain a ConcurrentPageWalker for queries.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Text.Json;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Valravik
{
    public interface IEndpointGet<TJson>
    {
        Task<TJson> GetAsync(string Id);
        Task<TJson> GetAsync(string Id, CancellationToken Token);
    }

    public interface IEndpointList<TJson>
    {
        IAsyncEnumerable<TJson> ListAsync();
        IAsyncEnumerable<TJson> ListAsync(CancellationToken Token);
    }

    public interface IEndpointQuery<TJson>
    {
        ConcurrentPageWalker<TJson> GetQuery();
    }
}
