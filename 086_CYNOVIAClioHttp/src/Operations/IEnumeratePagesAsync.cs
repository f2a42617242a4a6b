/*
 * Yields results one page at a time as PageListResponseJson, throwing on errors unless
 * ThrowOnException is false.
 */
using System.Collections.Generic;
using System.Threading;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations
{
    public interface IEnumeratePagesAsync<TJson>
    {
        IAsyncEnumerable<PageListResponseJson<TJson>> EnumeratePagesAsync(bool ThrowOnException = true, CancellationToken Token = default);
    }
}
