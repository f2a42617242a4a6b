/*
 * Fetches a single TJson value asynchronously, given a cancellation token.
 */
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Obvano;

public interface IGetItemEndpoint<TJson>
{
    Task<TJson> GetAsync(CancellationToken Token);
}
