/*
 * Turns cached activities of task type into migration packets. For each task it can yield a task
 * entry, a link to its matter, and one assignment packet per distinct assigned contact or user.
 * Each of these packet kinds is emitted only when its own include flag is enabled, so one activity
 * can produce anywhere from zero packets upward. GetItemsAsync supplies the activities and
 * ConvertItemAsync converts them one at a time.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

internal class TaskEntryAgent
   : Agent<ActivityListJson, Include_Any>
{
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
    public required Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { protected get; init; }
    public required ActivityListApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityListJson Input, QueryExtractorInputContext InputContext)
    {
        // Only Completed maps to Closed; every other status, including ones added later to the
        // enum, lands in Open.
        TaskEntryPacketStage stage = Input.Status == ActivityStatus.Completed ? TaskEntryPacketStage.Closed : TaskEntryPacketStage.Open;

        // A task with no project gets an empty matter id here rather than null, and that empty id
        // is what reaches RelatedTo below.
        string mattterId = Input.Project?.Guid ?? string.Empty;

        // If the user has included the activity in the data for migration, create a task entry packet
        if (FlagOptions.IsEnabled(Include_TaskEntry))
        {
            Frame<TaskEntryPacket> frame = new()
            {
                Original =
                {
                    Id = Input.Guid,
                    Stage = stage,
                    Subject = Input.Name,
                    Description = TextMember.FromText(Input.Description),
                    Due =
                    {
                        At = Input.DueDate
                    },
                    Created =
                    {
                        At = Input.CreatedDate,
                        By = PolymorphicIds.FromUser(Input.CreatedBy?.Guid ?? string.Empty)
                    },
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            };

            yield return frame.Create();
        }

        // The related-matter packet is gated separately from the task entry packet, so it can be
        // emitted even when the task entry itself is excluded.
        if (FlagOptions.IsEnabled(Include_TaskEntryRelatedMatter))
        {
            // The link reuses the activity Guid both as its own Id and as the task entry Id, so
            // each task carries at most one related-matter link.
            Frame<TaskEntryRelatedEntityPacket> packet = new()
            {
                Original =
                {
                    Id = Input.Guid,
                    TaskEntry = { Id = Input.Guid },
                    RelatedTo = PolymorphicIds.From(mattterId, MigrationDbContextTables.MatterPacket)
                }
            };

            // Unlike the other packets here, this one goes through CreateIfValid, the path taken
            // for a task whose matter id may be empty.
            yield return packet.CreateIfValid()!;
        }

        // Assigned to contacts and users
        var assignments = new (bool Enabled, List<string> Ids, string TableName)[]
        {
            (FlagOptions.IsEnabled(Include_TaskEntryAssignedToContact), Input.AssignedToContacts.EmptyIfNull().Select(x => x.Guid).Distinct().ToList(), MigrationDbContextTables.ContactPacket),
            (FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser), Input.AssignedToUsers.EmptyIfNull().Select(x => x.Guid).Distinct().ToList(), MigrationDbContextTables.UserPacket)
        };

        // Each tuple pairs a flag, the assignee ids and their target table. EmptyIfNull turns a
        // missing list into no packets, and Distinct means an assignee listed twice yields one
        // packet.
        foreach (var (Enabled, Ids, TableName) in assignments)
        {
            if (!Enabled) continue;

            foreach (var id in Ids)
            {
                Frame<TaskEntryAssignedToEntityPacket> frame = new()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Input.Guid, TableName, id),
                        TaskEntry = { Id = Input.Guid },
                        AssignedTo = PolymorphicIds.From(id, TableName)
                    }
                };

                yield return frame.Create()!;
            }
        }
    }

    /// <summary>
    /// Reads the shared activity cache and keeps only Task-type entries; every other activity type
    /// is skipped by this agent.
    /// </summary>
    protected override IAsyncEnumerable<ActivityListJson> GetItemsAsync(CancellationToken Token)
        => Cache.SafeValues
                .Where(x => x.Type == ActivityType.Task)
                .ToAsyncEnumerable();
}
