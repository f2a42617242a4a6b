/*
 * Creates each task entry on the target under the matter it belongs to. The matter's source id
 * comes from MatterTasks, and Matters gives its migrated id, so matters must be injected first.
 * The source stage sets the status. Null is returned when no default client exists.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

#nullable disable

namespace UniversalMigrator.Inject.Dordelio.Agents;

internal class TaskEntryAgent : Agent<TaskEntryPacket, Include_TaskEntry>
{
    public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
    public required Map_TaskId_To_MatterId MatterTasks { protected get; init; }

    protected override async Task<object?> InjectItemAsync(Frame<TaskEntryPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        object? Output = null;

        ApiClient? Client = ApiClients.DefaultClient;
        if (Client != null)
        {
            // Indexes by the task's id and takes the first matter id; any further matter ids for
            // the same task are ignored.
            string? Matter_Id = MatterTasks.Key_To_Values[Input.Id].FirstOrDefault();
            // Throws with MissingMatter when that matter has no migrated id.
            string Matter = Matters.Id_To_Value.GetOrThrow(Matter_Id, FrameExceptions.MissingMatter);

            string Status;
            // Only Open maps to NotStarted; every other stage becomes Completed.
            if (Input.Final.Stage == TaskEntryPacketStage.Open)
                Status = TaskEntryJsonStatuses.NotStarted;
            else
                Status = TaskEntryJsonStatuses.Completed;
            TaskEntryCommand Command = new TaskEntryCommand
            {
                ParentType = TaskEntryJsonParentTypes.Matter,
                Title = Input.Final.Subject,
                Description = Input.Final.Description.GetText(),
                Status = Status,
            }.WithMeta(Input);

            // The matter id and the Matter parent type are passed both here and in the command's
            // ParentType.
            Output = await Client.TaskEntries(Matter, TaskEntryJsonParentTypes.Matter).InsertAsync(Command).DefaultAwait();
        }

        return Output;
    }
}
