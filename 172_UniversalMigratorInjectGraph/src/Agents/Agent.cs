/*
 * Serves as the base for Graph injector agents: it supplies the API client to each item injection,
 * narrows and groups the action plan by the insert and update settings, and turns Graph results
 * into ids, reference codes and view URLs. The sealed two-argument InjectItemAsync wraps the
 * default client in an AgentContext and hands off to the abstract three-argument overload that
 * derived agents implement. With no default client it returns null without calling that overload.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Microsoft.Graph.Models;
using UniversalMigrator.Agents;
using UniversalMigrator.Annotations;
using UniversalMigrator.Common.Graph.Agents;
using UniversalMigrator.Connectivity.Graph;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Graph.Agents;

internal abstract class Agent<TPacket, TJson, TOptions> : ConcurrentInjectorAgent9<TPacket, TJson, TOptions, NoAgentArgs>
  where TPacket : Packet, new()
  where TJson:class
  where TOptions : class {
  public required ApiClientInfoResults ApiClients {
    protected get;
    init;
  }
  public required Data_Insert Data_Insert { protected get; init; }
  public required Data_Update Data_Update { protected get; init; }
  protected abstract Task<TJson> InjectItemAsync(Frame<TPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext);
  /// <summary>
  /// Rows are narrowed by WhereCanUpsert using both the insert and the update settings.
  /// </summary>
  protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TPacket>> DbSet) => DbSet.WhereCanUpsert(Data_Insert, Data_Update);
  protected override IEnumerable<Expression<Func<Frame<TPacket>, object?>>> ActionPlanBuilder_GroupBy() {
    // Only when inserts are off and updates are on is the plan grouped per item through
    // GroupByItem. Every other combination, including both off, uses the base grouping.
    if(!Data_Insert.IsEnabled() && Data_Update.IsEnabled()) {
      yield return (Expression<Func<Frame<TPacket>, object?>>)ActionPlanBuilderGrouping.GroupByItem<TPacket>();
    } else {
      foreach(Expression<Func<Frame<TPacket>, object?>> x in base.ActionPlanBuilder_GroupBy()) {
        yield return x;
      }
    }
  }
  protected sealed override async Task<TJson?> InjectItemAsync(Frame<TPacket> Input, ConcurrentInjectorAgent9Context Context) {
    TJson? ret = null;
    // With no default client, ret stays null and the derived overload is never reached.
    if(ApiClients.DefaultClient is { } ApiClient) {
      AgentContext AgentContext = new AgentContext() {
        ApiClient = ApiClient
      };
      ret = await this.InjectItemAsync(Input, Context, AgentContext);
    }
    return ret;
  }
  protected override string GetResultId(object Result) {
    string ret;
    // A (DriveItem, DriveItemVersion) pair becomes a DriveItemResult carrying the item, drive,
    // site and version ids. That record goes to the base GetResultId rather than returning the
    // bare item id.
    if(Result is ITuple { Length: 2 } Tuple1 && Tuple1[0] is DriveItem DriveItem && Tuple1[1] is DriveItemVersion DriveItemVersion) {
      ret = base.GetResultId(new DriveItemResult() {
        Id = DriveItem.Id,
        DriveId = DriveItem.ParentReference?.DriveId,
        SiteId = DriveItem.ParentReference?.SiteId,
        VersionId = DriveItemVersion.Id
      });
    } else if(Result is DriveItem DriveItem2) {
      // A plain DriveItem gets the same record without a VersionId.
      ret = base.GetResultId(new DriveItemResult() {
        Id = DriveItem2.Id,
        DriveId = DriveItem2.ParentReference?.DriveId,
        SiteId = DriveItem2.ParentReference?.SiteId
      });
    } else if(Result is Entity Entity && Entity.Id.IsNotBlank()) {
      // Other Graph entities use their own Id directly. A blank Id falls through to the base
      // handling.
      ret = Entity.Id;
    } else {
      ret = base.GetResultId(Result);
    }
    return ret;
  }
  /// <summary>
  /// A Site reports its Name as the reference code, or an empty string when Name is null.
  /// </summary>
  protected override string? GetResultReferenceCode(object Result) => Result switch {
    Site Site => Site.Name ?? string.Empty,
    _ => base.GetResultReferenceCode(Result)
  };
  protected override string GetResultViewUrl(object Result) {
    // Without a default client the view URL is empty.
    string ret = string.Empty;
    if(ApiClients.DefaultClient is { } ApiClient) {
      // For a version pair the URL is built from the DriveItem alone, so every version of an item
      // gets the same view URL.
      if(Result is ITuple { Length: 2 } Tuple1 && Tuple1[0] is DriveItem DriveItem && Tuple1[1] is DriveItemVersion) {
        ret = ApiClient.GetViewUrl(DriveItem);
      } else {
        ret = ApiClient.GetViewUrl(Result);
      }
    }
    return ret;
  }
}
