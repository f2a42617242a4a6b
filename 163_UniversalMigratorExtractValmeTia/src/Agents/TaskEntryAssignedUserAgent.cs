/*
 * Maps each task assignment row to one packet that ties the task named by TaskId to the user named
 * by UserId. The packet is keyed by the assignment row's own Id, not the task's, so several
 * assignments can point at the same task.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeTia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeTia.Agents;

using AsyncItems = IAsyncEnumerable<object>;

internal class TaskEntryAssignedUserAgent : Agent<TaskEntryAssignedUser, Include_Any>
{
    public required Include_TaskEntryAssignedToUser  Include_TaskEntryAssignedToUser { protected get; init; }

    protected override async AsyncItems ConvertItemAsync(TaskEntryAssignedUser Input, QueryExtractorInputContext InputContext)
    {
        var id = Input.Id;

        // When the assigned-to-user switch is off, the row yields an empty sequence.
        if (Include_TaskEntryAssignedToUser.IsEnabled())
        {
            var result = new Frame<TaskEntryAssignedToEntityPacket>
            {
                Original =
                {
                    Id = id,
                    TaskEntry = { Id = Input.TaskId },
                    AssignedTo = PolymorphicIds.FromUser(Input.UserId),
                }
            }.CreateIfValid();
            
            yield return result;
        }
    }
}
