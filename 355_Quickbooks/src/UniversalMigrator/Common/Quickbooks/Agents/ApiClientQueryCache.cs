/*
 * Provides two base classes that load QuickBooks data through the default API client from the
 * injected client lookup. The query cache streams every entity of one Intuit type and keys each
 * entity by its Id. The report cache instead runs a report once during initialization and exposes
 * the result as an immutable list. When no default client exists, both leave their contents empty.
 */
using Intuit.Ipp.Core;
using Intuit.Ipp.Data;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Quickbooks;

namespace UniversalMigrator.Common.Quickbooks.Agents;

public abstract class ApiClientQueryCache<TJson>
  : AsyncDictionary<string,TJson>
  where TJson : IntuitEntity
{
  public required ApiClientInfoResults ApiClients
  { protected get; init; }
  
  
  /// <summary>
  /// Each cached entity is keyed by its Intuit Id string.
  /// </summary>
  protected override string GetId(TJson Input)
    => Input.Id;
  
  
  protected override async IAsyncEnumerable<TJson> GetValuesAsync()
  {
    var DefaultClient = ApiClients.DefaultClient;
    // Without a default client the sequence ends at once, so the cache stays empty instead of
    // failing.
    if (DefaultClient is not null) 
      await foreach (var Json in DefaultClient.GetQueryAsync<TJson>().DefaultAwait())
        yield return Json;
  }
}

public abstract class ApiClientReportCache<TJson>
  : AsyncInitializer 
  where TJson : ReportQueryBase
{
  protected UserApiClientLookup ApiClients
  { get; }
  

  public ImmutableList<TJson> List
  { get; private set; } =
    ImmutableList<TJson>.Empty;
  
  
  public ImmutableDictionary<string,TJson> Dictionary
  { get; private set; } = 
    ImmutableDictionary<string,TJson>.Empty;
  

  protected ApiClientReportCache(UserApiClientLookup ApiClients)
  {
    this.ApiClients = ApiClients;
  }
  
  
  /// <summary>
  /// The base version calls Report for TJson and returns an empty list, so overriding this method
  /// is how a derived cache supplies rows.
  /// </summary>
  protected virtual ImmutableList<TJson> Query(ServiceContext ApiClient)
  {
    ApiClient.Report<TJson>();
    return [];
  }


  protected override async Task InitializeAsync()
  {
    var DefaultApiClient = ApiClients.DefaultClient;
    if (DefaultApiClient is not null)
    {
      // Any exception from Query is passed to Ignore, so List keeps its prior value, which starts
      // as the empty list.
      try { List = Query(DefaultApiClient); }
      catch (Exception Exception) { Exception.Ignore();  }
    }
  }
}
