/*
 * Base for Box injector agents that send each item through the tenant's default API client. The
 * per-item override builds an AgentContext around the default client from ApiClients and passes it
 * to the derived overload. The Data_Insert and Data_Update options narrow the action plan to rows
 * that can be upserted, and change how rows are grouped. Results from the Box SDK are mapped to
 * ids and view links for reporting.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Box.Agents;
using UniversalMigrator.Connectivity.Box;
using UniversalMigrator.Storage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace UniversalMigrator.Inject.Box.Agents;

internal abstract class Agent<TPacket, TJson, TOptions> :
    ConcurrentInjectorAgent9<TPacket, TJson, TOptions, NoAgentArgs>
    where TPacket : UniversalMigrator.Storage.Packet, new()
    where TJson : class
    where TOptions : class
{
    protected abstract Task<TJson?> InjectItemAsync(Frame<TPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext);

    public required UniversalMigrator.Common.Box.Agents.ApiClientInfoResults ApiClients {
        protected get; init;
    }

    public required UniversalMigrator.Agents.Data_Insert Data_Insert
    {
        protected get; init;
    }

    public required UniversalMigrator.Agents.Data_Update Data_Update
    {
        protected get; init;
    }

    /// <summary>
    /// If ApiClients has no default client, the derived overload is never called and null is
    /// returned for the item.
    /// </summary>
    protected sealed override async Task<TJson?> InjectItemAsync(Frame<TPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        TJson? Result = null;

        if (ApiClients.DefaultClient is ApiClient DefaultClient)
        {
            var AgentContext = new AgentContext { ApiClient = DefaultClient };
            Result = await InjectItemAsync(Input, Context, AgentContext);
        }

        return Result;
    }

    protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TPacket>> DbSet)
        => DbSet.WhereCanUpsert(Data_Insert, Data_Update);

    protected override IEnumerable<Expression<Func<Frame<TPacket>, object>>> ActionPlanBuilder_GroupBy()
    {
        // Only when inserts are off and updates are on is the plan grouped by item; every other
        // combination of the two switches keeps the base grouping.
        if (!Data_Insert.IsEnabled() && Data_Update.IsEnabled())
        {
            yield return ActionPlanBuilderGrouping.GroupByItem<TPacket>();
        }
        else
        {
            foreach (var action in base.ActionPlanBuilder_GroupBy())
            {
                yield return action;
            }
        }
    }

    /// <summary>
    /// The five Box schema types give their Id directly; any other result falls back to the base
    /// id, and Coalesce is applied in both cases.
    /// </summary>
    protected override string GetResultId(object Result)
        => (Result switch
        {
            global::Box.Sdk.Gen.Schemas.UserBase Value => Value.Id,
            global::Box.Sdk.Gen.Schemas.GroupBase Value => Value.Id,
            global::Box.Sdk.Gen.Schemas.GroupMembership Value => Value.Id,
            global::Box.Sdk.Gen.Schemas.FileBase Value => Value.Id,
            global::Box.Sdk.Gen.Schemas.FolderBase Value => Value.Id,
            _ => base.GetResultId(Result),
        }).Coalesce();

    protected override string GetResultViewUrl(object Result)
    {
        // Returned unchanged when there is no default client; otherwise the client's GetViewUrl
        // decides the link.
        var ViewUrl = "https://app.box.com/";

        if (ApiClients.DefaultClient is ApiClient DefaultClient)
        {
            ViewUrl = DefaultClient.GetViewUrl(Result);
        }

        return ViewUrl;
    }
}
