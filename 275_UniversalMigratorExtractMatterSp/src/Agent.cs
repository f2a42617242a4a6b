/*
 * Base for extraction agents that stream one item type from the legacy database, running items at
 * the web-request concurrency limit and giving subclasses the target time zone.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MatterSphere;

abstract class Agent<TData, TOptions> :
 QueryExtractorAgent<TData, TOptions, NoAgentArgs>
  where TOptions : class
{
  protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

  public required LegacyDatabase LegacyDb { protected get; init; } = null!;

  public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; } = null!;

  /// <summary>
  /// Items come directly from LegacyDb's listing for TData, with the token passed through.
  /// </summary>
  protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<TData>(Token);
}
