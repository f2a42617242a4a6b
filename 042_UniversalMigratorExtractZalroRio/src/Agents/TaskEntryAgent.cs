/*
 * Turns each legacy task entry record into a stream of migration frames: the task itself, its
 * assignee, its category membership, its related matter, and a reminder with links back to the
 * task and to the assigned user. ConvertItemAsync builds one packet per region and wraps it in a
 * Frame. It yields that frame only when the region's Include switch is enabled and CreateIfValid
 * returns a non-null frame. Every packet reuses the task entry's Id, so the reminder and all link
 * packets are keyed by the same value as the task and refer to one another through it. Frames come
 * out in a fixed order: the task first, then its links, then the reminder and its links.
 */
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;

using System.Collections.Immutable;
using System.Security.Principal;
using System.Collections.Concurrent;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

/// <summary>
/// Agent over TaskEntry inputs. The seven Include properties below must be set at construction,
/// being required and init-only. Each one decides on its own whether its region in ConvertItemAsync
/// produces a frame.
/// </summary>
class TaskEntryAgent: Agent<TaskEntry, Include_Any>
{
    /// <summary>
    /// Gates only the TaskEntryPacket itself. The link regions never check it, so link packets can
    /// still be emitted while the task's own packet is switched off.
    /// </summary>
    required public Include_TaskEntry Include_TaskEntry { protected get; init; }
    required public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
    required public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    required public Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { protected get; init; }
    /// <summary>
    /// Gates the ReminderPacket, whose Id is the task entry's Id. That shared Id is what the
    /// ReminderRelatedTaskEntry and ReminderParticipatingUser regions below refer to, though they
    /// are switched separately.
    /// </summary>
    required public Include_Reminder Include_Reminder { protected get; init; }
    required public Include_ReminderRelatedTaskEntry Include_ReminderRelatedTaskEntry { protected get; init; }
    required public Include_ReminderParticipatingUser Include_ReminderParticipatingUser { protected get; init; }
    /// <summary>
    /// Yields between zero and seven frames for one task entry as the caller enumerates. A region
    /// adds nothing when its switch is off or when CreateIfValid returns null, and later regions
    /// still run either way.
    /// </summary>
    protected override async IAsyncEnumerable<object?> ConvertItemAsync(TaskEntry Input, QueryExtractorInputContext InputContext)
    {
        // Shared key for every packet below: the task, each link packet and the reminder all take
        // this string as their Id, so they match one another by value.
        string TaskEntryId = $"{Input.Id}";

        #region TaskEntry
        if (Include_TaskEntry.IsEnabled())
        {
            // Stage starts Open and becomes Completed only when CompletePercent is present and
            // exactly 100. For example, null gives Open, 99 gives Open, and 100 gives Completed.
            TaskEntryPacketStage Stage = TaskEntryPacketStage.Open;
            if (Input.CompletePercent is long CompletePercent)
            {
                Stage =
                    CompletePercent == 100 ? TaskEntryPacketStage.Completed :
                    TaskEntryPacketStage.Open;
            }
            TaskEntryPacketPriority Priority = TaskEntryPacketPriority.Normal;
            // Maps the legacy priority onto the packet enum: Low, Normal and High carry over by
            // name, and any other value becomes None rather than Normal.
            Priority =
                Input.Priority switch
                {
                    TaskPriority.Low => TaskEntryPacketPriority.Low,
                    TaskPriority.Normal => TaskEntryPacketPriority.Normal,
                    TaskPriority.High => TaskEntryPacketPriority.High,
                    _ => TaskEntryPacketPriority.None,
                };
            // Completion and due dates both go through WithTimeZone with TargetTimeZone.Value. The
            // description is wrapped by TextMember.FromText, and the creator becomes a user
            // reference built from the formatted Created_By value.
            Frame<TaskEntryPacket> TaskEntryFrame = new Frame<TaskEntryPacket>()
                                                   {
                                                       Original = new TaskEntryPacket
                                                                  {
                                                                      Id = TaskEntryId,
                                                                      Stage = Stage,
                                                                      Subject = Input.Subject,
                                                                      Description = TextMember.FromText(Input.Description),
                                                                      Completed =
                                                                      {
                                                                          At = Input.Date_Completed.WithTimeZone(TargetTimeZone.Value),
                                                                      },
                                                                      Due =
                                                                      {
                                                                          At = Input.Date_Due_At.WithTimeZone(TargetTimeZone.Value),
                                                                      },
                                                                      Duration =
                                                                      {
                                                                          Estimate = Input.DurationEstimated,
                                                                          Actual = Input.Duration,
                                                                      },
                                                                      IsPrivate = Input.IsPrivate,
                                                                      Priority = Priority,
                                                                      Created =
                                                                      {
                                                                          By = PolymorphicIds.FromUser($"{Input.Created_By}"),
                                                                      },
                                                                  },
                                                   }.CreateIfValid();
            // A null from CreateIfValid means no task frame is yielded for this input; the link
            // and reminder regions below are not affected.
            if (TaskEntryFrame is not null)
            {
                yield return TaskEntryFrame;
            }
        }
        #endregion
        #region TaskEntryAssignedToUser
        if (Include_TaskEntryAssignedToUser.IsEnabled())
        {
            // Assignment link: the packet's own Id and its TaskEntry.Id are both the task entry
            // Id, and AssignedTo is a user reference built from User_Id through
            // PolymorphicIds.FromUser.
            Frame<TaskEntryAssignedToEntityPacket> TaskEntryAssignedToEntityFrame = new Frame<TaskEntryAssignedToEntityPacket>()
                                                                    {
                                                                        Original = new TaskEntryAssignedToEntityPacket
                                                                                   {
                                                                                       Id = TaskEntryId,
                                                                                       TaskEntry =
                                                                                       {
                                                                                           Id = TaskEntryId,
                                                                                       },
                                                                                       AssignedTo = PolymorphicIds.FromUser($"{Input.User_Id}"),
                                                                                   },
                                                                    }.CreateIfValid();
            if (TaskEntryAssignedToEntityFrame is not null)
            {
                yield return TaskEntryAssignedToEntityFrame;
            }
        }
        #endregion
        #region TaskEntryCategoryParticipatingTaskEntry
        if (Include_TaskEntryCategoryParticipatingTaskEntry.IsEnabled())
        {
            // Category membership is recorded from the category's side. TaskEntryCategory points
            // at the formatted TaskCategory_Id, and the participant is this task, typed by the
            // TaskEntryPacket table name.
            Frame<TaskEntryCategoryParticipatingEntityPacket> TaskEntryCategoryParticipatingEntityFrame = new Frame<TaskEntryCategoryParticipatingEntityPacket>()
                                                                    {
                                                                        Original = new TaskEntryCategoryParticipatingEntityPacket
                                                                                   {
                                                                                       Id = TaskEntryId,
                                                                                       TaskEntryCategory = { Id = $"{Input.TaskCategory_Id}", },
                                                                                       Participant =
                                                                                       {
                                                                                           Type = MigrationDbContextTables.TaskEntryPacket,
                                                                                           Id = TaskEntryId,
                                                                                       },
                                                                                   },
                                                                    }.CreateIfValid();
            if(TaskEntryCategoryParticipatingEntityFrame is not null)
            {
                yield return TaskEntryCategoryParticipatingEntityFrame;
            }
        }
        #endregion
        #region TaskEntryRelatedMatter
        if (Include_TaskEntryRelatedMatter.IsEnabled())
        {
            // The related entity here is always a matter. The formatted Matter_Id is paired with
            // the MatterPacket table name through PolymorphicIds.From.
            var RelatedMatter = $"{Input.Matter_Id}";
            string RelatedMatterType = MigrationDbContextTables.MatterPacket;
            Frame<TaskEntryRelatedEntityPacket> TaskEntryRelatedEntityFrame = new Frame<TaskEntryRelatedEntityPacket>()
                                                                              {
                                                                                  Original = new TaskEntryRelatedEntityPacket
                                                                                             {
                                                                                                 Id = TaskEntryId,
                                                                                                 TaskEntry = { Id = TaskEntryId, },
                                                                                                 RelatedTo = PolymorphicIds.From(RelatedMatter, RelatedMatterType),
                                                                                             },
                                                                              }.CreateIfValid();
            if (TaskEntryRelatedEntityFrame is not null)
            {
                yield return TaskEntryRelatedEntityFrame;
            }
        }
        #endregion
        #region Reminder
        if (Include_Reminder.IsEnabled())
        {
            // The reminder takes the task entry Id as its own Id. Remind_At comes from
            // Date_Reminder, shifted into TargetTimeZone.Value in the same way as the task's
            // dates.
            Frame<ReminderPacket> ReminderFrame = new Frame<ReminderPacket>()
                                                  {
                                                      Original = new ReminderPacket
                                                                 {
                                                                     Id = TaskEntryId,
                                                                     Remind_At = Input.Date_Reminder.WithTimeZone(TargetTimeZone.Value),
                                                                 },
                                                  }.CreateIfValid();
            if (ReminderFrame is not null)
            {
                yield return ReminderFrame;
            }
        }
        #endregion
        #region ReminderRelatedTaskEntry
        if (Include_ReminderRelatedTaskEntry.IsEnabled())
        {
            // Links the reminder back to its task. Because both ids equal TaskEntryId, Reminder.Id
            // and the RelatedTo id are the same string, told apart only by the TaskEntryPacket
            // type.
            Frame<ReminderRelatedEntityPacket> ReminderRelatedEntityFrame = new Frame<ReminderRelatedEntityPacket>()
                                                                    {
                                                                        Original = new ReminderRelatedEntityPacket
                                                                                   {
                                                                                       Id = TaskEntryId,
                                                                                       Reminder = { Id = TaskEntryId, },
                                                                                       RelatedTo = PolymorphicIds.From(TaskEntryId, MigrationDbContextTables.TaskEntryPacket),
                                                                                   },
                                                                    }.CreateIfValid();
            if(ReminderRelatedEntityFrame is not null)
            {
                yield return ReminderRelatedEntityFrame;
            }
        }
        #endregion
        #region ReminderParticipatingUser
        if (Include_ReminderParticipatingUser.IsEnabled())
        {
            // Makes the task's assigned user a participant of the reminder. It reuses User_Id as
            // in the assignment link, but typed here by the UserPacket table name instead of being
            // built through PolymorphicIds.FromUser.
            Frame<ReminderParticipatingEntityPacket> ReminderParticipatingEntityFrame = new Frame<ReminderParticipatingEntityPacket>()
                                                                    {
                                                                        Original = new ReminderParticipatingEntityPacket
                                                                                   {
                                                                                       Id = TaskEntryId,
                                                                                       Reminder = { Id = TaskEntryId, },
                                                                                       Participant =
                                                                                       {
                                                                                           Type = MigrationDbContextTables.UserPacket,
                                                                                           Id = $"{Input.User_Id}",
                                                                                       },
                                                                                   },
                                                                    }.CreateIfValid();
            if(ReminderParticipatingEntityFrame is not null)
            {
                yield return ReminderParticipatingEntityFrame;
            }
        }
        #endregion
    }
}
