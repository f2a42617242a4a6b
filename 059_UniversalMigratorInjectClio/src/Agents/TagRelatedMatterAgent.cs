/*
 * Adds a migrated tag to a migrated matter in Clio, for tag-relation packets whose target is a
 * matter. For each item it picks an API client and resolves the new matter and tag ids from the
 * lookup maps. It then reads the matter without caching and sends one update carrying the tag plus
 * the matter's current tags. The result is the tag id when an update was sent, otherwise null.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;




using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Extensions;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;

using A = CYNOVIA.Clio.Http.A;


namespace UniversalMigrator.Inject.Clio.Agents;




internal class TagRelatedMatterAgent : Agent<TagRelatedEntityPacket, object, Include_TagRelatedMatter>
{
    /// <summary>
    /// These lookup maps go from source packets to their injected ids. They are read below through
    /// StorageAccess.GetOrThrow with the relation's target id and tag id.
    /// </summary>
    public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }
    public required Map_Id_To_Result<TagPacket, string> Tags { protected get; init; }

    /// <summary>
    /// Restricts queued frames to relations pointing at a MatterPacket, so relations to any other
    /// entity type are not processed by this agent.
    /// </summary>
    protected override IQueryable<Frame<TagRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TagRelatedEntityPacket>> DbSet)
        => base.ActionPlanBuilder_ApplyFilter(DbSet) //Always call the base first
            .Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket); //Only for matters

    protected override async Task<object> InjectItemAsync(Frame<TagRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        object? __return = null;

        #region Api Setup
        CachedApiClient? api = ApiClients.BestOrAny(Input);

        if (api is not null)
        {
            #region Data Setup

            long MatterId = StorageAccess.GetOrThrow(Input, Matters, (x) => x.Final.RelatedTo.Id);

            MatterJson? Matter = await api.Matters.WithoutCaching.GetItem
                .WithId(MatterId)
                .AsDataOrExceptionAsync();

            string TagId = StorageAccess.GetOrThrow(Input, Tags, (x) => x.Final.Tag.Id);

            List<TagAssignmentRequest> Changes = [];

            // Only items without a stored result build changes. Items that already have a result
            // leave the list empty, skip the update and return null.
            if (Input.Result.Id.IsBlank())
            {
                // Example: TagId "7" and existing tags "3" and "7" yield requests for "7" then
                // "3". Blank ids are dropped, and Distinct keeps first occurrences, so the new tag
                // comes first.
                Changes.AddRange(
                    new List<string> { TagId }
                    .Concat(Matter?.Tags?.EmptyIfNull().Select(x => x.Id) ?? [])
                    .WhereIsNotBlank()
                    .Distinct()
                    .ToList()
                    .Select(x => new AddTagAssignmentRequest() { Id = x }));
            }

            #endregion

            if (Changes.Any())
            {
                MatterRequest Request = new()
                {
                    Tags = Changes
                };

                await api.WithoutCaching.Matters.UpdateItem
                    .WithId(MatterId)
                    .ByData(Request)
                    .AsDataOrExceptionAsync()
                    .ErrorIfNullAsync();

                __return = TagId;
            }
        }
        else
        {
            throw new NoValidApiClientException();
        }
        #endregion

        return __return;
    }
}
