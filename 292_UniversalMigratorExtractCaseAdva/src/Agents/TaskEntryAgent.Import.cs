/*
 * Converts each legacy TaskEntry into up to three packets: the task itself, a link to its matter
 * and a link to its assigned user. Each packet is gated by its own include toggle. The toggles are
 * independent, so the two link packets can still be emitted when the task packet itself is
 * disabled. All three share one derived Id.
 */
using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

internal class TaskEntryAgent : Agent<TaskEntry, Include_Any>
{
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }

    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

    protected override async IAsyncEnumerable<object>
    ConvertItemAsync(
        TaskEntry Input,
        QueryExtractorInputContext InputContext)
    {
        // This Id is computed once and reused as the packet Id and as each link's TaskEntry.Id, so
        // the link packets point back to the same task.
        string Id = GetTaskEntryId_Task(Input.Id);

        if (Include_TaskEntry.IsEnabled())
        {
            Frame<TaskEntryPacket> Created =
                new()
                {
                    Original =
                    {
                        Id = Id,
                        Stage = Input.Completed
                            ? TaskEntryPacketStage.Completed
                            : TaskEntryPacketStage.Pending,
                        Subject = Input.Subject,
                        Description = TextMember.FromText(Input.Description),
                        Completed =
                            {
                                At = Input.Completed_At?.WithTimeZone(TargetTimeZone.Value),
                            },
                        Due =
                            {
                                At = Input.Due_At.WithTimeZone(TargetTimeZone.Value)
                            },
                        Priority = Input.Priority switch
                        {
                            TaskEntryPriority.Low => TaskEntryPacketPriority.Low,
                            TaskEntryPriority.Normal => TaskEntryPacketPriority.Normal,
                            TaskEntryPriority.High => TaskEntryPacketPriority.High,
                            _ => TaskEntryPacketPriority.Undefined
                        },
                        Created =
                            {
                                At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                                By = PolymorphicIds.FromUser(
                                    $"{Input.Created_By}"
                                ),
                            }
                    }
                };

            yield return Created.Create();
        }

        if (Include_TaskEntryRelatedMatter.IsEnabled())
        {
            Frame<TaskEntryRelatedEntityPacket> Created =
                new()
                {
                    Original =
                    {
                        Id = Id,
                        TaskEntry = { Id = Id },
                        RelatedTo = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket)
                    }
                };

            // The link packets go through CreateIfValid, while the task packet above uses Create.
            yield return Created.CreateIfValid();
        }

        if (Include_TaskEntryAssignedToUser.IsEnabled())
        {
            Frame<TaskEntryAssignedToEntityPacket> Created =
                new()
                {
                    Original =
                    {
                        Id = Id,
                        TaskEntry = { Id = Id },
                        AssignedTo = PolymorphicIds.FromUser($"{Input.AssignedToUserId}"),
                    },
                };

            yield return Created.CreateIfValid();
        }
    }
}
