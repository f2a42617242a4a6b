/*
 * Turns each legacy task entry into as many as five migration packets, each produced only when its
 * own include flag is enabled, and yields them lazily in a fixed order: task, contact link,
 * category link, reminder, reminder link. Every packet gets the same identifier, derived from the
 * input's Id, so the link packets can point at the task and reminder packets by that value. The
 * two reminder packets also require a reminder time on the input. Timestamps are converted to the
 * target time zone, and the subject is resolved through the injected metatable cache.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ContactEase.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ContactEase.Agents;

/// <summary>
/// Represents an agent that converts <see cref="TaskEntry_1"/> instances.
/// </summary>
internal class TaskEntry_1Agent : Agent<TaskEntry_1, Include_Any>
{
    /// <summary>
    /// Gets the flag option to include conversion of TaskEntry.
    /// </summary>
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }

    /// <summary>
    /// Gets the flag option to include conversion of TaskEntryRelatedContact.
    /// </summary>
    public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }

    /// <summary>
    /// Gets the flag option to include conversion of TaskEntryCategoryParticipatingTaskEntry.
    /// </summary>
    public required Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { protected get; init; }

    /// <summary>
    /// Gets the flag option to include conversion of Reminder.
    /// </summary>
    public required Include_Reminder Include_Reminder { protected get; init; }

    /// <summary>
    /// Gets the flag option to include conversion of ReminderRelatedTaskEntry.
    /// </summary>
    public required Include_ReminderRelatedTaskEntry Include_ReminderRelatedTaskEntry { protected get; init; }

    /// <summary>
    /// Gets the metatable cache.
    /// </summary>
    public required MetaTableCache Cache { protected get; init; }

    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntry_1 Input, QueryExtractorInputContext InputContext)
    {
        // This single identifier is each packet's own Id and also the target of every link, so
        // links resolve to the task and reminder packets emitted from the same input.
        string TaskEntry_1Id = GetTaskEntry_1Id(Input.Id);

        // The task packet table name is the Type half of both polymorphic participant references
        // below, marking the participant as a task entry.
        string TaskEntryPacketTable =  global::UniversalMigrator.Storage.MigrationDbContextTables.TaskEntryPacket;

        // TaskEntry
        if (FlagOptions.IsEnabled(Include_TaskEntry))
        {
            // Any priority value other than the four named cases maps to Unknown instead of
            // throwing, so an unexpected legacy value still yields a packet.
            var TaskPriority = Input.TaskEntryPriority switch
            {
                TaskEntryPriority.Low => TaskEntryPacketPriority.Low,
                TaskEntryPriority.Normal => TaskEntryPacketPriority.Normal,
                TaskEntryPriority.High => TaskEntryPacketPriority.High,
                TaskEntryPriority.Unknown => TaskEntryPacketPriority.Unknown,
                _ => TaskEntryPacketPriority.Unknown
            };

            // The legacy status is carried over only as a reference code; it plays no part in
            // choosing the stage.
            string? ReferenceCode = GetMetaTableId(Input.StatusId);
            // The stage depends only on the completion timestamp: null gives Incomplete, and any
            // value gives Complete, whatever the status says.
            TaskEntryPacketStage Stage = Input.Completed_At is not null ? TaskEntryPacketStage.Complete : TaskEntryPacketStage.Incomplete;
            string? Subject = GetMetaTableSubject(Input.SubjectId, Cache);

            // Completed, Due, Created and Updated all go through the same time-zone conversion,
            // and the creator becomes a polymorphic user reference built from the mapped user id.
            var TaskEntry = new Frame<TaskEntryPacket>
            {
                Original =
                {
                    Id = TaskEntry_1Id,
                    Stage = Stage,
                    ReferenceCode = ReferenceCode,
                    Subject = Subject,
                    Description = TextMember.FromText(Input.Description),

                    Completed = {At = Input.Completed_At.WithTimeZone(TargetTimeZone.Value)},
                    Due =       {At = Input.Due_At.WithTimeZone(TargetTimeZone.Value)},
                    IsPrivate   = Input.IsPrivate,
                    Priority    = TaskPriority,

                    Created =   {At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(GetUserId(Input.CreatedById))},
                    Updated =   {At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value)}
                }
            }.Create();

            // Because the method is an iterator, the remaining packets are built only when the
            // consumer asks for the next item.
            yield return TaskEntry;
        }

        // TaskEntryRelatedContact
        if (FlagOptions.IsEnabled(Include_TaskEntryRelatedContact))
        {
            // The mapped contact id may be null, and it is passed on to the contact reference as
            // it is.
            string? ContactId = GetContactId(Input.ContactId);
            // Reusing the task id as this packet's Id allows one contact link per task entry.
            var TaskEntryRelatedContact = new Frame<TaskEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = TaskEntry_1Id,
                    TaskEntry = {Id = TaskEntry_1Id},
                    RelatedTo = PolymorphicIds.FromContact(ContactId)
                }
            }.CreateIfValid();

            yield return TaskEntryRelatedContact;
        }

        // TaskEntryCategoryParticipatingTaskEntry
        if (FlagOptions.IsEnabled(Include_TaskEntryCategoryParticipatingTaskEntry))
        {
            // The category id may be null when the legacy task has no mapped category.
            string? TaskEntryCategoryId = GetMetaTableId(Input.TaskCategoryId);
            string Participant_Type = TaskEntryPacketTable;
            var TaskEntryCategoryParticipatingTaskEntry = new Frame<TaskEntryCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = TaskEntry_1Id,
                    TaskEntryCategory = {Id = TaskEntryCategoryId},
                    Participant = {
                        Type = Participant_Type,
                        Id = TaskEntry_1Id
                    }
                }
            }.CreateIfValid();

            yield return TaskEntryCategoryParticipatingTaskEntry;
        }

        // Reminder
        if (FlagOptions.IsEnabled(Include_Reminder))
        {
            // With no reminder time, no reminder packet is produced even when the flag is on.
            if (Input.Remind_At.HasValue)
            {
                var Reminder = new Frame<ReminderPacket>
                {
                    Original =
                    {
                        Id = TaskEntry_1Id,
                        Remind_At = Input.Remind_At.WithTimeZone(TargetTimeZone.Value)
                    }
                }.CreateIfValid();

                yield return Reminder;
            }
        }

        // ReminderRelatedTaskEntry
        if (FlagOptions.IsEnabled(Include_ReminderRelatedTaskEntry))
        {
            // This runs under its own flag, separately from the reminder packet, and points at the
            // reminder through the shared task id; the same reminder-time check applies.
            if (Input.Remind_At.HasValue)
            {
                var ReminderRelatedTaskEntry = new Frame<ReminderParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = TaskEntry_1Id,
                        Reminder = {Id = TaskEntry_1Id},
                        Participant = {
                            Type = TaskEntryPacketTable,
                            Id   = TaskEntry_1Id
                        }
                    }
                }.CreateIfValid();

                yield return ReminderRelatedTaskEntry;
            }
        }
    }
}
