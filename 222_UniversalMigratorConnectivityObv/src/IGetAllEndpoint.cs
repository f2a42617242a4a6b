/*
 * Fetches every TJson item in one call; the result may be null.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Obvano;

public interface IGetAllEndpoint<TJson>
{
    Task<ImmutableArray<TJson>?> ListAsync(CancellationToken Token);
}
