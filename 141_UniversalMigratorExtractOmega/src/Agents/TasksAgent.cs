/*
 * Turns each legacy task row into the packets of the task system: a task entry, its user and
 * contact assignments, a reminder and the link from that reminder back to the task.
 * ConvertItemAsync first works out a shared id and a priority, then yields one frame for each
 * include switch that is on. The input row's Id becomes the id of the task, the reminder and the
 * reminder link, so these packets point at one another. The priority is looked up through
 * TaskPriorityOptionsCache.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Omega.Agents;

class TasksAgent : Agent<Tasks, Include_Any>
{
    /// <summary>
    /// The include switches decide which packet kinds this agent yields; each one is read only
    /// through IsEnabled or Includes_Child in ConvertItemAsync.
    /// </summary>
    public required Include_TaskEntry                  Include_TaskEntry                  { protected get; init; }
    public required Include_TaskEntryAssignedToUser    Include_TaskEntryAssignedToUser    { protected get; init; }
    public required Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { protected get; init; }
    public required Include_Reminder                   Include_Reminder                   { protected get; init; }
    public required Include_ReminderRelatedTaskEntry   Include_ReminderRelatedTaskEntry   { protected get; init; }
    public required TaskPriorityOptionsCache            TaskPriorityOptionsCache            { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Tasks Input, QueryExtractorInputContext InputContext)
    {
        // The same string id is used for the task entry, the reminder and the reminder link, and
        // it goes into each assignment's aggregate id, so these packets can be joined later.
        var entry_id = $"{Input.Id}";

        // Normal stays the priority when the cache yields no option for PriorityId.
        var priority = TaskEntryPacketPriority.Normal;
        // Several source levels fold into fewer packet levels: Urgent and HotPotato become High,
        // NA and ScutWork become Normal, and anything unlisted becomes Unknown.
        var source_priority = TaskPriorityOptionsCache.ByIds[Input.PriorityId].FirstOrDefault();
        if (source_priority != null)
            priority = source_priority.Priority switch
            {
                TaskPriorityOptions.NA          => TaskEntryPacketPriority.Normal,
                TaskPriorityOptions.Low         => TaskEntryPacketPriority.Low,
                TaskPriorityOptions.Normal      => TaskEntryPacketPriority.Normal,
                TaskPriorityOptions.High        => TaskEntryPacketPriority.High,
                TaskPriorityOptions.Urgent      => TaskEntryPacketPriority.High,
                TaskPriorityOptions.HotPotato   => TaskEntryPacketPriority.High,
                TaskPriorityOptions.ScutWork    => TaskEntryPacketPriority.Normal,
                TaskPriorityOptions.Unknown     => TaskEntryPacketPriority.Unknown,
                _                               => TaskEntryPacketPriority.Unknown,
            };

        if (Include_TaskEntry.IsEnabled())
        {
            // The stage is Completed only when the completion date survives time-zone conversion
            // as non-null; otherwise it stays Unknown.
            var stage = TaskEntryPacketStage.Unknown;
            if (Input.Date_Completed.WithTimeZone(TargetTimeZone.Value) is not null)
                stage = TaskEntryPacketStage.Completed;

            // This frame is built with Create rather than CreateIfValid. Completed.By takes the
            // creator's id (Created_ById), not AssignedBy_UserId.
            yield
                return
                    new Frame<TaskEntryPacket>
                    {
                        Original =
                        {
                            Id          = entry_id,
                            Status      = Input.IsActive ? PacketStatus.Active : PacketStatus.Obsolete,

                            Priority    = priority,

                            Subject     = Input.Subject,
                            Description = TextMember.FromText(Input.Description),

                            Due         = { At = Input.Date_Due_At.WithTimeZone(TargetTimeZone.Value) },

                            Stage       = stage,
                            Completed   =
                            {
                                At = Input.Date_Completed.WithTimeZone(TargetTimeZone.Value),
                                By = { Id = GetUserId($"{Input.Created_ById}") },
                            },
                        },
                    }
                    .Create()
            ;
        }

        if (Include_TaskEntryAssignedToUser.IsEnabled() || Include_TaskEntryAssignedToContact.IsEnabled())
        {
            // The user side's id comes from GetAttorneyId. The contact id is ContactId written as
            // text, so a zero ContactId still yields the string "0".
            var targets =
                new[]
                {
                    (Storage.MigrationDbContextTables.UserPacket, GetAttorneyId(Input.UserId)),
                    (Storage.MigrationDbContextTables.ContactPacket, $"{Input.ContactId}"),
                }
            ;
            // Each pair comes only where the assignment include of its table is on (the user one
            // for the user, the contact one for the contact), as the earlier TaskEntryAgent checks.
            foreach (var (entity_type, entity_id) in targets.Where(x => Include_TaskEntryAssignedToUser.Includes_Child(x.Item1) || Include_TaskEntryAssignedToContact.Includes_Child(x.Item1)))
            {
                // A pair is yielded when either of the two assignment includes reports its table
                // through Includes_Child. The id joins the table with entry_id, so a user and a
                // contact assignment of one task get different ids.
                yield
                    return
                        new Frame<TaskEntryAssignedToEntityPacket>
                        {
                            Original =
                            {
                                Id       = Frame.AggregateId(entity_type, entry_id),

                                TaskEntry = { Id = entry_id },
                                AssignedTo =
                                {
                                    Id = entity_id,
                                    Type = entity_type,
                                },
                            },
                        }
                        .CreateIfValid()
                ;
            }
        }

        if (Include_Reminder.IsEnabled())
        {
            // The reminder reuses entry_id, and its time comes from DateNextAlerted. It goes
            // through CreateIfValid.
            yield
                return
                    new Frame<ReminderPacket>
                    {
                        Original =
                        {
                            Id        = entry_id,
                            Remind_At = Input.Date_Reminder.WithTimeZone(TargetTimeZone.Value),
                        },
                    }
                    .CreateIfValid()
            ;
        }

        if (Include_ReminderRelatedTaskEntry.IsEnabled())
        {
            // This link points the reminder with id entry_id at the task entry packet with that
            // same id.
            yield
                return
                    new Frame<ReminderRelatedEntityPacket>
                    {
                        Original =
                        {
                            Id = entry_id,

                            Reminder  = { Id = entry_id },
                            RelatedTo =
                            {
                                Type = MigrationDbContextTables.TaskEntryPacket,
                                Id = entry_id,
                            },
                        },
                    }
                    .CreateIfValid()
            ;
        }
    }
}
