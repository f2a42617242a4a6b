/*
 * Converts one legacy task record into as many as five output packets, each produced only when its
 * include setting is enabled. Every packet uses the same id, derived from the record's id, so the
 * task, its contact link, its category link, its reminder and its reminder link line up on one
 * key. The two reminder packets also need a remind time. Packets are yielded lazily in a fixed
 * order: task, contact link, category link, reminder, reminder link.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ContactEase.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ContactEase.Agents;

internal class TaskEntry_2Agent : Agent<TaskEntry_2, Include_Any>
{
    /// <summary>
    /// Each of the five include settings gates one packet in ConvertItemAsync. They are required
    /// init properties, so they must be set when the agent is created.
    /// </summary>
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }
    public required Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { protected get; init; }
    public required Include_Reminder Include_Reminder { protected get; init; }
    public required Include_ReminderRelatedTaskEntry Include_ReminderRelatedTaskEntry { protected get; init; }
    /// <summary>
    /// Passed to the subject lookup when the task packet is built.
    /// </summary>
    public required MetaTableCache MetaCache { protected get; init; }
    /// <summary>
    /// Resolves the record's parent guid to a contact id for the contact link.
    /// </summary>
    public required ContactCache_ByGuid ContactCache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntry_2 Input, QueryExtractorInputContext InputContext)
    {
        // All packets below reuse this id. For example, the reminder link sets Reminder.Id and
        // Participant.Id to this same value, which is also the task packet's Id.
        var taskEntryId = GetTaskEntry_2Id(Input.Id);
        // The category and reminder links use this type to mark the task packet as the
        // participant.
        var taskEntryParticipatingType = MigrationDbContextTables.TaskEntryPacket;

        if (Include_TaskEntry.IsEnabled())
        {
            // A priority that is not listed, including a value outside the enum, falls back to
            // Unknown.
            var taskEntryPriority = Input.TaskEntryPriority switch
            {
                TaskEntryPriority.Low => TaskEntryPacketPriority.Low,
                TaskEntryPriority.Normal => TaskEntryPacketPriority.Normal,
                TaskEntryPriority.High => TaskEntryPacketPriority.High,
                TaskEntryPriority.Unknown => TaskEntryPacketPriority.Unknown,
                _ => TaskEntryPacketPriority.Unknown
            };
            // The status id is mapped through the meta table and stored as the packet's reference
            // code.
            var taskEntryStatusCode = GetMetaTableId(Input.StatusId);
            // The stage depends only on whether a completion time exists, not on the status id.
            var taskEntryStage = Input.Completed_At is not null ? TaskEntryPacketStage.Complete : TaskEntryPacketStage.Incomplete;
            var taskEntrySubject = GetMetaTableSubject(Input.SubjectId, MetaCache);

            // Every timestamp is converted to the target time zone before it is stored. Created
            // also records the creating user, mapped from the legacy user id.
            var taskEntryPacket = Frames.For<TaskEntryPacket>()
                .New(new()
                {
                    Id = taskEntryId,
                    Stage = taskEntryStage,
                    ReferenceCode = taskEntryStatusCode,
                    Subject = taskEntrySubject,
                    Description = TextMember.FromText(Input.Description),
                    Completed = { At = Input.Completed_At.WithTimeZone(TargetTimeZone.Value) },
                    Due = { At = Input.Due_At.WithTimeZone(TargetTimeZone.Value) },
                    IsPrivate = Input.IsPrivate,
                    Priority = taskEntryPriority,
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(GetUserId(Input.CreatedById))
                    },
                    Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) },
                })
                .CreateIfValid();
            yield return taskEntryPacket;
        }

        if (Include_TaskEntryRelatedContact.IsEnabled())
        {
            // The contact is found by the record's parent guid rather than by a direct contact id.
            var taskEntryRelatedContactId = GetContactId_ByGuidId(ContactCache, Input.ParentGuidId);

            var taskEntry_RelatedContactPacket = Frames.For<TaskEntryRelatedEntityPacket>()
                .New(new()
                {
                    Id = taskEntryId,
                    TaskEntry = { Id = taskEntryId },
                    RelatedTo = PolymorphicIds.FromContact(taskEntryRelatedContactId)
                })
                .CreateIfValid();
            yield return taskEntry_RelatedContactPacket;
        }

        if (Include_TaskEntryCategoryParticipatingTaskEntry.IsEnabled())
        {
            // The task category id is mapped through the meta table before it is linked.
            var taskEntryCategoryId = GetMetaTableId(Input.TaskCategoryId);

            var taskEntryCategoryParticipatingTaskEntryPacket = Frames.For<TaskEntryCategoryParticipatingEntityPacket>()
                .New(new()
                {
                    Id = taskEntryId,
                    TaskEntryCategory = { Id = taskEntryCategoryId },
                    Participant =
                    {
                        Type = taskEntryParticipatingType,
                        Id = taskEntryId
                    }
                })
                .CreateIfValid();
            yield return taskEntryCategoryParticipatingTaskEntryPacket;
        }

        // Without a remind time no reminder is produced, even when the include is enabled. The
        // reminder takes the task id as its own id.
        if (Include_Reminder.IsEnabled() && Input.Remind_At is not null)
        {
            var reminderPacket = Frames.For<ReminderPacket>()
                .New(new()
                {
                    Id = taskEntryId,
                    Remind_At = Input.Remind_At.WithTimeZone(TargetTimeZone.Value)
                })
                .CreateIfValid();
            yield return reminderPacket;
        }

        // This uses the same remind-time check as the reminder above but does not check
        // Include_Reminder, so the link can be produced without its reminder packet.
        if (Include_ReminderRelatedTaskEntry.IsEnabled() && Input.Remind_At is not null)
        {
            var reminderParticipatingPacket = Frames.For<ReminderParticipatingEntityPacket>()
                .New(new()
                {
                    Id = taskEntryId,
                    Reminder = { Id = taskEntryId },
                    Participant =
                    {
                        Type = taskEntryParticipatingType,
                        Id = taskEntryId
                    }
                })
                .CreateIfValid();
            yield return reminderParticipatingPacket;
        }
    }
}
