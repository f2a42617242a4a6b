/*
 * Converts cached task entry records into up to two packets each: a task entry packet and an
 * assignment packet that links the task to its owner. Each packet is emitted only when its own
 * include flag is enabled. Subject, priority, status, description and dates are read from the
 * record's custom properties, and the description is treated as HTML. Both frames share the id
 * derived from the record id, so the assignment packet points back at the task entry through it.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.HubSpot.Agents;

/// <summary>
/// Specifies an agent used for extracting data from <see cref="TaskEntryDataCache"/>
/// and converting to packets.
/// </summary>
internal class TaskEntryAgent : Agent<TaskEntryJson, Include_Any>
{
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }

    /// <summary>
    /// This flag gates the assignment packet separately from Include_TaskEntry, so assignments can
    /// be extracted without the task entries themselves.
    /// </summary>
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

    public required TaskEntryDataCache Cache { protected get; init; }

    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryJson Input,
        QueryExtractorInputContext InputContext)
    {
        string TaskEntryId = GetTaskEntryId(Input.Id);

        // Task entries
        if (FlagOptions.IsEnabled(Include_TaskEntry))
        {
            // Normal is passed to the priority parser as its default argument.
            TaskEntryPacketPriority Priority = TaskEntryPacketPriorities.Parse(GetString(Input, CustomProperties.TaskEntry_Priority), TaskEntryPacketPriority.Normal);
            TaskEntryPacketStage Stage;
            // The status is upper-cased before matching, so both "completed" and "Completed"
            // become Completed; every other status value becomes Incomplete.
            if (GetString(Input, CustomProperties.TaskEntry_Status).ToUpperInvariant() is "COMPLETED")
                Stage = TaskEntryPacketStage.Completed;
            else
                Stage = TaskEntryPacketStage.Incomplete;
            // Both dates are nullable and go into the packet as they are.
            DateTimeOffset? DueAt = GetDateTimeOffset(Input, CustomProperties.TaskEntry_DueAt);
            DateTimeOffset? CompletedAt = GetDateTimeOffset(Input, CustomProperties.TaskEntry_CompletedAt);

            yield return new Frame<TaskEntryPacket>
            {
                Original =
                {
                    Id = TaskEntryId,
                    Stage = Stage,
                    Subject = GetString(Input, CustomProperties.TaskEntry_Subject),
                    Description = TextMember.FromHtml(GetString(Input, CustomProperties.TaskEntry_Description)),
                    Completed =
                    {
                        At = CompletedAt
                    },
                    Due =
                    {
                        At = DueAt
                    },
                    Priority = Priority,
                    Created =
                    {
                        At = Input.CreatedAt,
                        By = PolymorphicIds.FromUser(GetCreatedBy(Input))
                    },
                    Updated =
                    {
                        At = Input.UpdatedAt,
                        By = PolymorphicIds.FromUser(GetUpdatedBy(Input))
                    }
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            }.CreateIfValid();
        }

        // Task entry assigned users
        if (FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser))
            yield return new Frame<TaskEntryAssignedToEntityPacket>
            {
                Original =
                {
                    Id = TaskEntryId,
                    TaskEntry =
                    {
                        Id = TaskEntryId
                    },
                    AssignedTo = PolymorphicIds.FromUser(GetOwnerId(Input))
                }
            }.CreateIfValid();
    }

    /// <summary>
    /// As in the other agents, the cache itself is the record stream.
    /// </summary>
    protected override IAsyncEnumerable<TaskEntryJson> GetItemsAsync(CancellationToken Token) => Cache;
}
