/*
 * Links tasks already created in Clio to their matters. The filter keeps only related-entity rows
 * whose target is a matter. For each kept row, the task and matter ids are translated into the
 * Clio ids recorded when those items were injected, and the task is then updated with its matter.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class TaskEntryRelatedMatterAgent : Agent<TaskEntryRelatedEntityPacket, TaskJson, Include_TaskEntryRelatedMatter>
{

    public required Map_Id_To_Result<TaskEntryPacket, long> Tasks { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }

    protected override async Task<TaskJson> InjectItemAsync(Frame<TaskEntryRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        // Resolves the matter's Clio id by looking up the row's RelatedTo id in Matters; the
        // filter below guarantees that RelatedTo is a matter.
        var matterId = this.StorageAccess.GetOrThrow(
            Input,
            this.Matters,
            x => x.Final.RelatedTo.Id
        );
        
        var taskId = this.StorageAccess.GetOrThrow(
            Input,
            this.Tasks,
            x => x.Final.TaskEntry.Id
        );


        // Only MatterId is set on the request.
        var request = new TaskRequest
        {
            MatterId = new(matterId)
        };
        
        // Throws NoValidApiClientException when no client is returned for this frame.
        var apiClient = this.ApiClients.BestOrAny(Input) ?? throw new NoValidApiClientException();
        var ret = await apiClient.WithoutCaching.Tasks.UpdateItem.WithId(taskId).ByData(request).AsDataOrExceptionAsync();

        return ret;
    }
    protected override IQueryable<Frame<TaskEntryRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TaskEntryRelatedEntityPacket>> DbSet)
    {
        var output = base.ActionPlanBuilder_ApplyFilter(DbSet);
        // Narrows the base filter to rows whose related entity is a matter.
        return output.Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket);
    }
}
