/*
 * Converts each legacy task entry into up to three packets: the task itself, its assignee link and
 * its matter link. Each packet has its own include switch, so any of them can be turned off alone.
 * All three carry the same id string built from the source id. The assignee and matter packets
 * point back to the task through that id. Those two are built with CreateIfValid, while the task
 * packet uses Create.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

class TaskEntryAgent : Agent<global::UniversalMigrator.Extract.CasePeerDb.Legacy.TaskEntry, Include_Any>
{
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        global::UniversalMigrator.Extract.CasePeerDb.Legacy.TaskEntry Input,
        QueryExtractorInputContext InputContext)
    {
        // Rendered once and reused so every packet yielded for this task shares an identical id
        // and can be joined back to the task.
        var TaskEntryId = $"{Input.Id}";

        if (Include_TaskEntry.IsEnabled(false))
        {
            // Stage depends only on whether Completed_At is set. Due and completion times are
            // shifted into the target time zone, but Created and Updated keep their stored values.
            // Priority maps Urgent to High and Low to Low, and any other value falls to Normal.
            yield return new Frame<TaskEntryPacket>
            {
                Original =
                {
                    Id = TaskEntryId,
                    Stage = Input.Completed_At is not null
                        ? TaskEntryPacketStage.Complete
                        : TaskEntryPacketStage.Incomplete,
                    Description = TextMember.FromHtml(Input.Description),
                    Due =
                    {
                        At = Input.Due_At.WithTimeZone(TargetTimeZone.Value)
                    },
                    Priority = Input.Priority switch
                    {
                        TaskEntryPriority.Urgent => TaskEntryPacketPriority.High,
                        TaskEntryPriority.Low => TaskEntryPacketPriority.Low,
                        _ => TaskEntryPacketPriority.Normal,
                    },
                    Completed =
                    {
                        At = Input.Completed_At.HasValue ? Input.Completed_At.GetValueOrDefault().WithTimeZone(TargetTimeZone.Value) : null,
                        By = PolymorphicIds.FromUser($"{Input.Completed_By}"),
                    },
                    Created =
                    {
                        At = Input.Created_At,
                        By = PolymorphicIds.FromUser($"{Input.Created_By}"),
                    },
                    Updated =
                    {
                        At = Input.Updated_At,
                    }
                }
            }.Create();
        }

        // Only one assignment packet is yielded per task, so it reuses the task id as its own id
        // and also references the task by that id.
        if (Include_TaskEntryAssignedToUser.IsEnabled(false))
        {
            yield return new Frame<TaskEntryAssignedToEntityPacket>
            {
                Original =
                {
                    Id = TaskEntryId,
                    TaskEntry =
                    {
                        Id = TaskEntryId,
                    },
                    AssignedTo = PolymorphicIds.FromUser($"{Input.Assigned_To}"),
                }
            }.CreateIfValid();
        }

        if (Include_TaskEntryRelatedMatter.IsEnabled(false))
        {
            // The related entity is always a matter. Its id comes from MatterId and its table is
            // fixed to the matter packet table, so this agent never links a task to any other kind
            // of record.
            var relatedEntityID = $"{Input.MatterId}";
            var relatedEntityTable = MigrationDbContextTables.MatterPacket;

            yield return new Frame<TaskEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = TaskEntryId,
                    TaskEntry =
                    {
                        Id = TaskEntryId,
                    },
                    RelatedTo = PolymorphicIds.From(relatedEntityID, relatedEntityTable),
                }
            }.CreateIfValid();
        }
    }
}
