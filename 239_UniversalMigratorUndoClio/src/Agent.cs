/*
 * Base for agents that delete remote records one planned item at a time. The action plan keeps
 * only frames that Data_Delete allows and groups them per item. For each frame, InjectItemAsync
 * parses the stored Id into TKey and passes it, with the default cached API client, to the
 * subclass's DeleteItemAsync. A record that is already gone still counts as deleted, while other
 * failures propagate.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Exceptions;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio;

internal abstract class Agent<TPacket, TKey, TOptions> : 
    ConcurrentInjectorAgent9<TPacket, object, TOptions, NoAgentArgs>
    where TPacket : Packet, new()
    where TOptions : class
{
    /// <summary>
    /// Supplies the default client. It is used for deletion and for the session check only when it
    /// is a CachedApiClient.
    /// </summary>
    public required UserApiClientLookup ApiClients { protected get; init; }

    protected abstract Task DeleteItemAsync(
        Frame<TPacket> Input,
        ConcurrentInjectorAgent9Context Context,
        CachedApiClient ApiClient,
        TKey Id);

    public required Data_Delete Data_Delete { protected get; init; }

    /// <summary>
    /// Caps parallel groups at the shared web-request limit, since each deletion goes through an
    /// API client.
    /// </summary>
    protected override int Maximum_Concurrent_Groups() => AgentConcurrency.WebRequests;

    /// <summary>
    /// Returns true only when the default client is a CachedApiClient whose uncached access
    /// provider is a SessionAccessTokenHandler. Any other client type gives false.
    /// </summary>
    protected bool IsSessionProvider()
    {
        var Result = false;

        if (ApiClients.DefaultClient is CachedApiClient ApiClient)
        {
            if (ApiClient.WithoutCaching.AccessProvider is SessionAccessTokenHandler)
            {
                Result = true;
            }
        }

        return Result;
    }

    /// <summary>
    /// Subclasses call this as a guard before work that needs a session-token client.
    /// </summary>
    protected void RequireSessionProvider()
    {
        if (!IsSessionProvider())
        {
            throw new InvalidOperationException("Requires SetSessionDotNet SetSessionPricingModel");
        }
    }

    protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<TPacket>> DbSet)
        => DbSet.WhereCanDelete(Data_Delete);

    protected override IEnumerable<System.Linq.Expressions.Expression<Func<Frame<TPacket>, object>>>
            ActionPlanBuilder_GroupBy()
    {
        yield return ActionPlanBuilderGrouping.GroupByItem<TPacket>();
    }

    protected sealed override async Task<object> InjectItemAsync(
        Frame<TPacket> Input,
        ConcurrentInjectorAgent9Context Context)
    {
        // When the default client is not a CachedApiClient, nothing is deleted and null is
        // returned.
        if (ApiClients.DefaultClient is CachedApiClient ApiClient)
        {
            TKey Id = default;

            var Parse = Parsable<TKey>.Parse;

            // Throws when TKey has no parser or the parse result is not a TKey.
            if (Parse is not null && Parse(Input.Result.Id, null) is TKey ParsedId)
            {
                Id = ParsedId;
            }
            else
            {
                throw new NotImplementedException(
                    $"Unable to parse Id {Input.Result.Id} into type {typeof(TKey).Name}");
            }

            try
            {
                await DeleteItemAsync(Input, Context, ApiClient, Id).DefaultAwait();
            }
            catch (NotFoundException Exception)
            {
                // A not-found response means the record is already gone, so the item still reports
                // ItemDeletedResult.
                Exception.Ignore();
            }
            catch (Exception Exception)
            {
                Exception.Ignore();

                // A bare throw rethrows the failure with its original stack trace.
                throw;
            }

            return new ItemDeletedResult();
        }

        return null;
    }
}
