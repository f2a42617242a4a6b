/*
 * Base class for undo agents that delete items created by an earlier migration, one frame per
 * item. It narrows the stored frames to those that `WhereCanDelete` allows under `Data_Delete`,
 * groups them per item, and caps parallel groups at the web-request concurrency setting. For each
 * frame, `InjectItemAsync` collects the API client, user and library, parses the stored id into
 * `TKey`, and hands both to the subclass's `DeleteItemAsync`. It returns an `ItemDeletedResult`
 * only when that call finishes without throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork.Agents;
using UniversalMigrator.Storage;
using Frame = UniversalMigrator.Storage.Frame;

namespace UniversalMigrator.Undo.IManageWork;

internal abstract class Agent<TPacket, TKey, TOptions> : ConcurrentInjectorAgent9<TPacket, Object, TOptions, NoAgentArgs> where TPacket : Packet, new() where TOptions : class
{
  public required ApiClientInfoResults      ApiClients  { protected get; init; }
  public required ScopeResolverAgentResults Scopes      { protected get; init; }
  public required Data_Delete Data_Delete { protected get; init; }

  protected override Int32 Maximum_Concurrent_Groups() => AgentConcurrency.WebRequests;

  protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TPacket>> DbSet) => DbSet.WhereCanDelete(Data_Delete);

  protected override IEnumerable<Expression<Func<Frame<TPacket>, Object?>>>? ActionPlanBuilder_GroupBy()
  {
    yield return ActionPlanBuilderGrouping.GroupByItem<TPacket>();
  }

  protected sealed override async Task<Object?> InjectItemAsync(Frame<TPacket> Input, ConcurrentInjectorAgent9Context Context)
  {
    var ApiClient = ApiClients.DefaultClient;

    // When the client, user or library is missing, the method returns null and `DeleteItemAsync`
    // is never reached for this frame.
    if (ApiClient is null)
    {
      return null;
    }

    if (ApiClients.DefaultUser is not { } User)
    {
      return null;
    }

    if (Scopes.Value is not { } Library)
    {
      return null;
    }

    // Merges the resolved client, user and library with the base context's callbacks, logger,
    // token and `DbContext`, so subclasses receive everything in one object.
    var InjectorContext = new AgentContext()
                          {
                            ApiClient    = ApiClient,
                            User         = User,
                            Library      = Library,
                            // Base
                            Action_Group_Failure = Context.Action_Group_Failure,
                            Action_Group_Success = Context.Action_Group_Success,
                            Logger               = Context.Logger,
                            Token                = Context.Token,
                            DbContext            = Context.DbContext
                          };

    var Id = default(TKey);

    // This throws when `TKey` has no parser or when parsing yields null, so a stored id that
    // cannot be read is never deleted as a default key.
    if (Parsable<TKey>.Parse is { } ParseId && ParseId(Input.Result.Id, null) is { } ParsedId)
    {
      Id = ParsedId;
    }
    else
    {
      throw new NotImplementedException($"{Input.Result.Id} is failed to parse to {typeof(TKey).Name}.");
    }

    try
    {
      await DeleteItemAsync(Input, InjectorContext, Id).ConfigureAwait(false);
    }
    catch (Exception exception)
    {
      // The exception is passed to `Ignore` and then rethrown unchanged with its stack trace, so
      // the failure still reaches the caller.
      exception.Ignore();

      throw;
    }

    return new ItemDeletedResult();
  }

  protected abstract Task DeleteItemAsync(Frame<TPacket> Input, AgentContext Context, TKey Id);
}
