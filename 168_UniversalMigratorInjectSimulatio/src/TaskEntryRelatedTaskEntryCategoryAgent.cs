/*
 * Handles task-entry category participations and keeps the base filter unchanged. Each item's
 * category id and participant id are looked up before the item is accepted.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

class TaskEntryRelatedTaskEntryCategoryAgent : Agent<TaskEntryCategoryParticipatingEntityPacket, Include_TaskEntryCategoryParticipatingTaskEntry>
{
    public required Map_Id_To_Result<TaskEntryPacket, string> Tasks
    {
        protected get;
        init;
    }

    public required Map_Id_To_Result<TaskEntryCategoryPacket, string> Categories
    {
        protected get;
        init;
    }
    protected override Task<string> InjectItemAsync(Frame<TaskEntryCategoryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        StorageAccess.GetOrThrow(Input, Categories, x => x.Final.TaskEntryCategory.Id);
        // Participant.Id is resolved in the task map, so participants here are treated as task
        // entries.
        StorageAccess.GetOrThrow(Input, Tasks, x => x.Final.Participant.Id);
        return Task.FromResult(Accept(Input));
    }
}
