/*
 * Turns each task entry from the cached API query into migration packets: the task itself, one
 * packet per distinct assignee, and a link to its matter. GetItemsAsync hands the cache back as
 * the async source of items, and ConvertItemAsync streams packets for each item with yield return.
 * Each of the three outputs is produced only when its own include flag is enabled through
 * FlagOptions, so any subset can be switched on. All packets are keyed from the same task id.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pelvato.Agents;

internal class TaskEntryAgent : Agent<TaskEntryJson, Include_Any>
{
    /// <summary>
    /// The three required Include_* properties are the separate switches checked in
    /// ConvertItemAsync, one per kind of packet.
    /// </summary>
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    public required Common.Pelvato.Caching.TaskEntryApiQuery Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryJson Input, QueryExtractorInputContext InputContext)
    {
        // A null Input.Id becomes an empty string, and that one value is reused as the task id,
        // the parent reference and part of the aggregate key in every packet below.
        String TaskEntryId = Input.Id ?? String.Empty;

        if (FlagOptions.IsEnabled(Include_TaskEntry))
        {
            TaskEntryPacketPriority TaskEntryPacketPriority =
                Input.Priority == "Important" ?
                    TaskEntryPacketPriority.Critical
                    : TaskEntryPacketPriority.Critical;

            var TaskEntry =
                new Frame<TaskEntryPacket>
                {
                    Original =
                        {
                            Id = TaskEntryId,
                            Stage = Input.IsCompleted ? TaskEntryPacketStage.Closed : TaskEntryPacketStage.Open,
                            Subject = Input.Subject ?? String.Empty,
                            Description = TextMember.FromText(Input.Note),
                            Due = { At = Input.DueDate },
                            Priority = TaskEntryPacketPriority,
                            Completed = { At = Input.CompletionDate, By = PolymorphicIds.FromUser(Input.CompleterId ?? String.Empty) },
                            Created = { At = Input.CreationTimeStamp, By = PolymorphicIds.FromUser(Input.CreatorId ?? String.Empty) },
                            Updated = { By = PolymorphicIds.FromUser(Input.LastUpdatedById ?? String.Empty) },
                        },
                    Source =
                        {
                            Content = Serialize(Input),
                            View_Url = GetViewUrl(Input),
                        },
                }.Create();
            yield return TaskEntry;
        }

        if (FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser))
        {
            // AssigneeId and AssigneeIds are gathered into one list, passed through
            // WhereIsNotBlank and de-duplicated with Distinct, so the same id in both fields
            // yields a single packet, and with none left no assignment packet is emitted.
            var TaskEntryAssignedToEntityIds =
                new List<String>()
                    {
                        Input.AssigneeId,
                        Input.AssigneeIds,
                    }
                    .WhereIsNotBlank()
                    .Distinct()
                    .ToList();
            foreach (var TaskEntryAssignedToEntityId in TaskEntryAssignedToEntityIds)
            {
                var TaskEntryAssignedToEntity =
                    new Frame<TaskEntryAssignedToEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(TaskEntryId, TaskEntryAssignedToEntityId),
                            TaskEntry = { Id = TaskEntryId },
                            AssignedTo = PolymorphicIds.FromUser(TaskEntryAssignedToEntityId),
                        },
                    }.CreateIfValid();
                yield return TaskEntryAssignedToEntity;
            }
        }

        if (FlagOptions.IsEnabled(Include_TaskEntryRelatedMatter))
        {
            // A missing matter id becomes an empty string, and the reference is tied to the matter
            // packet table so the id is read as a matter.
            String RelatedEntityId = Input.MatterId ?? String.Empty;
            String RelatedEntityTable = MigrationDbContextTables.MatterPacket;
            var TaskEntryRelatedEntityPacket =
                new Frame<TaskEntryRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = TaskEntryId,
                        TaskEntry = { Id = TaskEntryId },
                        RelatedTo = PolymorphicIds.From(RelatedEntityId, RelatedEntityTable),
                    },
                }.CreateIfValid();
            yield return TaskEntryRelatedEntityPacket;
        }
    }
    /// <summary>
    /// The cache object itself serves as the async sequence of task entries to convert.
    /// </summary>
    protected override IAsyncEnumerable<TaskEntryJson> GetItemsAsync(CancellationToken Token) =>
        Cache;
}
