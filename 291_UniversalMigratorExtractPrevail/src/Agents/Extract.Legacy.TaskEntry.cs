/*
 * Converts groups of TaskEntry records, grouped by a string key, into packets. For each entry in a
 * group it can produce a task packet, a link to the entry's matter, and one packet per assigned
 * user, each gated by its own include flag. GetItemsAsync supplies the groups from the
 * TaskEntryCache's ByIds. ConvertItemAsync derives each entry's id from its raw Id and its
 * position within the group.
 */
using System.Linq;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

internal class TaskEntryAgent : Agent<IGrouping<string, TaskEntry>, Include_Any>
{
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
 
    public required TaskEntryCache TaskEntries { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        IGrouping<string, TaskEntry> Inputs,
        QueryExtractorInputContext InputContext)
    {
        foreach (var (index, taskEntry) in Inputs.WithIndexes())
        {
            // The id is computed once, before any flag is checked, so the task, matter-link and
            // assignment packets of one entry all share the same id.
            var taskEntryId = GetTaskEntryId(taskEntry.Id, index);
            if (Include_TaskEntry.IsEnabled())
            {
                _ = taskEntry.IsDeleted;
                var dueOn = taskEntry.Due_At;
                // completedAt is converted once and reused both to choose Stage and to fill
                // Completed.At.
                var completedAt = taskEntry.Completed_At?.WithTimeZone(TargetTimeZone.Value);
                var frame = new Frame<TaskEntryPacket>
                {
                    Original =
                    {
                        Id = taskEntryId,
                        Stage = completedAt.HasValue
                            ? TaskEntryPacketStage.Complete
                            : TaskEntryPacketStage.InProgress,
                        Subject = taskEntry.Subject,
                        Description = TextMember.FromText(taskEntry.Description),
                        Due =
                        {
                            At = dueOn?.ToDateTime().WithTimeZone(TargetTimeZone.Value)
                        },
                        Priority = TaskEntryPacketPriority.Low,
                        Completed =
                        {
                            At = completedAt,
                            By = PolymorphicIds
                                .FromUser(taskEntry.Completed_By ?? AgentDefaults.UserId)
                        }
                    }
                };
                var taskEntryPacket = frame.WithMeta(taskEntry).Create();

                yield return taskEntryPacket;
            }
            
            if (Include_TaskEntryRelatedMatter.IsEnabled())
            {
                var matterId = taskEntry.MatterId;
                var matterType = MigrationDbContextTables.MatterPacket;


                // The matter link reuses taskEntryId as its own Id, giving one link per task
                // entry. It is built with CreateIfValid.
                var frameRelatedTo = new Frame<TaskEntryRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = taskEntryId,
                        TaskEntry = { Id = taskEntryId },
                        RelatedTo = PolymorphicIds.From(matterId, matterType)
                    }
                };

                var taskEntryRelatedMatter = frameRelatedTo.CreateIfValid();

                yield return taskEntryRelatedMatter;
            }

            if (Include_TaskEntryAssignedToUser.IsEnabled())
            {
                // Each assignment's Id combines the task id with the assignment's index as text,
                // so reordering AssignedTo changes the ids. The same index becomes DisplayOrder.
                foreach (var (assignedIndex, assignedTo) in taskEntry.AssignedTo.WithIndexes())
                {
                    var assignedFrame = new Frame<TaskEntryAssignedToEntityPacket>
                    {
                        Original =
                        {
                            Id =  Frame.AggregateId(taskEntryId, $"{assignedIndex}"),
                            DisplayOrder = assignedIndex,
                            TaskEntry = { Id = taskEntryId },
                            AssignedTo = PolymorphicIds.FromUser(assignedTo)
                        }
                    };
                    var assignedPacket = assignedFrame.Create();

                    yield return assignedPacket;
                }
            }

        }
    }

    /// <summary>
    /// The cache's ByIds collection is wrapped as an async sequence. Each element becomes one
    /// Inputs group for ConvertItemAsync, and the token is not used here.
    /// </summary>
    protected override IAsyncEnumerable<IGrouping<string, TaskEntry>> GetItemsAsync(
        CancellationToken Token)
    {
        return TaskEntries.ByIds.ToAsyncEnumerable();
    }
}
