/*
 * Links migrated task entries to their migrated categories. The filter keeps only records whose
 * participant is a task entry, and only when the include setting is enabled. For each kept record,
 * the category id and the participant's task entry id are looked up in the two maps. The task
 * entry is then updated through the API so that its event type is that category.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Extensions;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

internal class TaskEntryCategoryParticipatingTaskEntryAgent
 :
    Agent<TaskEntryCategoryParticipatingEntityPacket, Include_Any, object>
{
    public required Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry
    {
        protected get;
        init;
    }
    
    public required Map_Id_To_Result<TaskEntryCategoryPacket, string> Categories
    {
        protected get;
        init;
    }

    public required Map_Id_To_Result<TaskEntryPacket, string> Items
    {
        protected get;
        init;
    }

    protected override IQueryable<Frame<TaskEntryCategoryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TaskEntryCategoryParticipatingEntityPacket>> DbSet)
    {
        // When the include setting is disabled, this array holds only null, so no participant type
        // is expected to match and no records are selected.
        var Types = new []
        {
            Include_TaskEntryCategoryParticipatingTaskEntry.IsEnabled(false)
                ? MigrationDbContextTables.TaskEntryPacket
                : null
        }.WhereIsNotBlank().ToList();
        
        return base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where(x => Types.Contains(x.Final.Participant.Type));
    }

    protected async override Task<object> InjectItemAsync(
        Frame<TaskEntryCategoryParticipatingEntityPacket> Input,
        ConcurrentInjectorAgent9Context Context,
        ApiClient ApiClient)
    {
        // This gets the migrated category id for the record's category from the Categories map.
        var CategoryId = StorageAccess.GetOrThrow(
            Input,
            Categories,
            x => x.Final.TaskEntryCategory.Id);
        
        // This gets the migrated task entry id for the participant from the Items map.
        var ParticipantId = StorageAccess.GetOrThrow(
            Input,
            Items,
            x => x.Final.Participant.Id);

        // The payload sets only the event type, so the update carries just the category link.
        var Payload = new TaskEntryRequestJson
        {
            EventTypeId = CategoryId
        }.AsDataReqest();

        // The cast exposes UpdateAsync keyed by the string id, and the updated task entry is
        // returned as the result.
        return await (
            (Endpoint<string, TaskEntryJson>)ApiClient.TaskEntry
            ).UpdateAsync(
                ParticipantId,
                Payload).DefaultAwait();
    }
}
