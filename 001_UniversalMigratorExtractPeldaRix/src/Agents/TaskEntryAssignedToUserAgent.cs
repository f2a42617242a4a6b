/*
 * Emits one assignment packet per legacy task-to-user row when its include is enabled. The packet
 * links the task given by To_Do_Sk to the user given by Employee_Sk.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class TaskEntryAssignedToUserAgent : Agent<TaskEntryAssignedToUser, Include_Any>
{
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryAssignedToUser Input, QueryExtractorInputContext InputContext)
    {
        string Id = $"{Input.Id}";

        if (Include_TaskEntryAssignedToUser.IsEnabled())
        {
            Frame<TaskEntryAssignedToEntityPacket> Temp = new();
            Temp.Original.Id = Id;
            // The key is formatted the same way TaskEntryAgent formats task Ids, so the reference
            // lines up only when To_Do_Sk holds that task's Id.
            Temp.Original.TaskEntry.Id = $"{Input.To_Do_Sk}";
            Temp.Original.AssignedTo = PolymorphicIds.FromUser($"{Input.Employee_Sk}");
            Temp.Original.Created.At = GetCreatedAt(Input);
            Temp.Original.Created.By = PolymorphicIds.FromUser(GetCreatedBy(Input));
            Temp.Original.Updated.At = GetUpdatedAt(Input);
            Temp.Original.Updated.By = PolymorphicIds.FromUser(GetUpdatedBy(Input));

            yield return Temp.Create();
        }
    }
}
