/*
 * Streams every record of one JSON type from the default API client's filter call, and yields
 * nothing when there is no default client.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Connectivity.Quickbooks;

namespace UniversalMigrator.Common.Quickbooks.Agents;

public abstract class ApiQuery<TJson>
  : AsyncQuery<TJson>
  where TJson : JsonBase
{
  public required ApiClientInfoResults ApiClients
  { protected get; init; }
  
  
  protected override async IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
  {
    var DefaultClient = ApiClients.DefaultClient;
    if (DefaultClient is not null) 
      await foreach (var Json in DefaultClient.FilterAsync<TJson>().DefaultAwait())
        yield return Json;
  }
}
