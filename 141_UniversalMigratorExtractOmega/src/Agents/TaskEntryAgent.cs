/*
 * Converts one legacy task entry into up to five packets: the task itself, assignment links for a
 * user and a contact, a reminder, and a link from that reminder back to the task. Each packet has
 * its own include check. The priority is resolved first, through the shared priority options
 * cache. The task's Id string is reused for the task, the reminder and the reminder link, so they
 * refer to one another by it.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class TaskEntryAgent : Agent<TaskEntry, Include_Any>
{
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
    public required Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { protected get; init; }
    public required Include_Reminder Include_Reminder { protected get; init; }
    public required Include_ReminderRelatedTaskEntry Include_ReminderRelatedTaskEntry { protected get; init; }

    public required UniversalMigrator.Extract.Omega.Agents.TaskPriorityOptionsCache TaskPriorityOptionsCache
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntry Input,
        QueryExtractorInputContext InputContext)
    {
        var Id = $"{Input.Id}";
        // Normal is the fallback when the cache has no option for the task's PriorityId.
        var Priority = TaskEntryPacketPriority.Normal;
        var PriorityOption = (await TaskPriorityOptionsCache.ByIds[Input.PriorityId]).FirstOrDefault();
        // Seven legacy levels fold into three. Urgent and HotPotato become High, NA and ScutWork
        // become Normal, and Unknown or any unlisted value becomes Unknown. For example, a
        // PriorityId whose option is Urgent yields High.
        Priority =
            PriorityOption is not null
                ? PriorityOption.Priority switch
                {
                    TaskPriorityOptions.NA => TaskEntryPacketPriority.Normal,
                    TaskPriorityOptions.Low => TaskEntryPacketPriority.Low,
                    TaskPriorityOptions.Normal => TaskEntryPacketPriority.Normal,
                    TaskPriorityOptions.High => TaskEntryPacketPriority.High,
                    TaskPriorityOptions.Urgent => TaskEntryPacketPriority.High,
                    TaskPriorityOptions.HotPotato => TaskEntryPacketPriority.High,
                    TaskPriorityOptions.ScutWork => TaskEntryPacketPriority.Normal,
                    TaskPriorityOptions.Unknown => TaskEntryPacketPriority.Unknown,
                    _ => TaskEntryPacketPriority.Unknown
                }
                : Priority;
        if (Include_TaskEntry.IsEnabled())
        {
            // Stage is only ever Completed or Unknown: a completion date that stays non-null after
            // time zone conversion marks the task Completed.
            var Stage = TaskEntryPacketStage.Unknown;
            if (Input.Date_Completed.WithTimeZone(await TargetTimeZone) is not null)
            {
                Stage = TaskEntryPacketStage.Completed;
            }

            // Inactive tasks are still emitted, but with Deactivated rather than Initial status.
            yield return new Frame<TaskEntryPacket>
            {
                Original = new TaskEntryPacket
                {
                    Status = Input.IsActive ? PacketStatus.Initial : PacketStatus.Deactivated,
                    Id = Id,
                    Stage = Stage,
                    Subject = Input.Subject,
                    Description = Input.Description.FromText(),
                    Due =
                    {
                        At = Input.Date_Due_At.WithTimeZone(await TargetTimeZone)
                    },
                    Priority = Priority,
                    Completed =
                    {
                        At = Input.Date_Completed.WithTimeZone(await TargetTimeZone)
                    }
                }
            }.Create();
        }

        // The user side goes through GetAttorneyId, while the contact side uses the raw ContactId.
        var AssignedTo = new[]
        {
            (MigrationDbContextTables.UserPacket, GetAttorneyId(Input.UserId)),
            (MigrationDbContextTables.ContactPacket, $"{Input.ContactId}")
        };
        foreach (var (Table, EntityId) in AssignedTo)
        {
            // A pair is yielded when either assignment include reports that table as an included
            // child.
            if (await Include_TaskEntryAssignedToUser.Includes_Child(Table) ||
                await Include_TaskEntryAssignedToContact.Includes_Child(Table))
            {
                // The assignment Id combines the table with the task Id, while TaskEntry points
                // back at the plain task Id.
                yield return new Frame<TaskEntryAssignedToEntityPacket>
                {
                    Original = new TaskEntryAssignedToEntityPacket
                    {
                        Id = Frame.AggregateId(Table, Id),
                        TaskEntry = { Id = Id },
                        AssignedTo = PolymorphicIds.From(EntityId, Table)
                    }
                }.CreateIfValid();
            }
        }

        if (Include_Reminder.IsEnabled())
        {
            yield return new Frame<ReminderPacket>
            {
                Original = new ReminderPacket
                {
                    Id = Id,
                    Remind_At = Input.Date_Reminder.WithTimeZone(await TargetTimeZone)
                }
            }.CreateIfValid();
        }

        if (Include_ReminderRelatedTaskEntry.IsEnabled())
        {
            // Both the reminder reference and the related entity carry the task Id, the latter
            // tagged with the task entry table.
            yield return new Frame<ReminderRelatedEntityPacket>
            {
                Original = new ReminderRelatedEntityPacket
                {
                    Id = Id,
                    Reminder = { Id = Id },
                    RelatedTo = PolymorphicIds.From(Id, MigrationDbContextTables.TaskEntryPacket)
                }
            }.CreateIfValid();
        }
    }
}
