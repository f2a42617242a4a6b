/*
 * Assigns a task type to tasks already created in Clio. Each kept row pairs a task entry category
 * with a participant, and the filter keeps only rows where that participant is a task entry. The
 * category and the task are mapped to the Clio ids recorded when they were injected, and the task
 * is then updated with its task type.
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

internal class TaskEntryRelatedTaskEntryCategoryAgent : Agent<TaskEntryCategoryParticipatingEntityPacket, TaskJson, Include_TaskEntryCategoryParticipatingTaskEntry>
{
    public required Map_Id_To_Result<TaskEntryPacket, long> TaskEntries { protected get; init; }
    public required Map_Id_To_Result<TaskEntryCategoryPacket, long> TaskEntryCategories { protected get; init; }

    protected override async Task<TaskJson> InjectItemAsync(Frame<TaskEntryCategoryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        // The category's Clio id is the task type id sent to Clio.
        var taskTypeId = this.StorageAccess.GetOrThrow(
            Input,
            this.TaskEntryCategories,
            x => x.Final.TaskEntryCategory.Id
        );
        
        // The task is taken from the row's Participant, not from a dedicated task field; the
        // filter below guarantees that Participant is a task entry.
        var taskId = this.StorageAccess.GetOrThrow(
            Input,
            this.TaskEntries,
            x => x.Final.Participant.Id
        );


        var request = new TaskRequest
        {
            TaskTypeId = new(taskTypeId)
        };

        // Uses the default client for every row, not a client chosen per frame; throws when there
        // is none.
        var apiClient = this.ApiClients.DefaultClient ?? throw new NoValidApiClientException();
        var ret = await apiClient.WithoutCaching.Tasks.UpdateItem.WithId(taskId).ByData(request).AsDataOrExceptionAsync();

        return ret;
    }
    protected override IQueryable<Frame<TaskEntryCategoryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TaskEntryCategoryParticipatingEntityPacket>> DbSet)
    {
        var output = base.ActionPlanBuilder_ApplyFilter(DbSet);
        return output.Where(x => x.Final.Participant.Type == MigrationDbContextTables.TaskEntryPacket);
    }
}
