/*
 * Turns each legacy task entry into up to four storage packets: the task itself, its link to a
 * category, a reminder, and a link from that reminder to the task. Each packet is emitted only
 * when its own include flag is on, and the reminder pair also needs a reminder date. All four
 * packets reuse one Id taken from the source entry, so they point at each other by that value
 * instead of by a lookup. Every timestamp is moved to the target time zone, and the creator and
 * updater are mapped to user ids in the same way.
 */
using UniversalMigrator.Extract.RalteFen.Legacy;
using SharpMigrator = UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.RalteFen.Agents;
internal class TaskEntryAgent : Agent<TaskEntry, Include_Any> {
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { protected get; init; }
    public required Include_Reminder Include_Reminder { protected get; init; }
    public required Include_ReminderRelatedTaskEntry Include_ReminderRelatedTaskEntry { protected get; init; }
    public required LookUpCodeCache_ByLookUpCodeCategory_BySubject TaskEntryCodeLookup { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntry Input, QueryExtractorInputContext InputContext) {

        // Worked out once so every packet from this entry shares the same Id, which the
        // participant, reminder and link packets rely on to reference the task.
        var Id = GetTaskEntryId(Input.Id);

        if (FlagOptions.IsEnabled(Include_TaskEntry)) {
            // Completed maps to Done and Active maps to Project; any other status, including
            // values not listed here, falls back to Next.
            SharpMigrator.TaskEntryPacketStage Stage = Input.TaskEntryStatus switch {
                TaskEntryStatus.Completed => SharpMigrator.TaskEntryPacketStage.Done,
                TaskEntryStatus.Active => SharpMigrator.TaskEntryPacketStage.Project,
                _ => SharpMigrator.TaskEntryPacketStage.Next
            };
            // A completion date overrides the status, so an Active entry with Date_Completed set
            // still ends up as Done.
            if (Input.Date_Completed.HasValue) Stage = SharpMigrator.TaskEntryPacketStage.Done;
            // Only Low and High are matched; every other priority value becomes Normal.
            SharpMigrator.TaskEntryPacketPriority Priority = Input.TaskEntryPriority switch {
                TaskEntryPriority.Low => SharpMigrator.TaskEntryPacketPriority.Low,
                TaskEntryPriority.High => SharpMigrator.TaskEntryPacketPriority.High,
                _ => SharpMigrator.TaskEntryPacketPriority.Normal
            };
            var earlyOutput = new SharpMigrator.Frame<SharpMigrator.TaskEntryPacket>() {
                Original = {
                        Id = Id,
                        Stage = Stage,
                        Subject = Input.Subject,
                        Description = SharpMigrator.TextMember.FromText(Input.Description),
                        Completed = { At = Input.Date_Completed.WithTimeZone(TargetTimeZone.Value) },
                        Due = { At = Input.Date_Due.WithTimeZone(TargetTimeZone.Value) },
                        IsPrivate = Input.IsPrivate,
                        Priority = Priority,
                        Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = SharpMigrator.PolymorphicIds.FromUser(GetUserId(Input.Created_ById)) },
                        Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value), By = SharpMigrator.PolymorphicIds.FromUser(GetUserId(Input.Updated_ById)) }
                    }
            };
            // Only the task packet stores the serialized source row; the other three packets carry
            // just the mapped fields.
            earlyOutput.Source.Content = SerializeToString(Input);
            // Unlike the other three packets, which go through CreateIfValid, this one is yielded
            // through Create.
            yield return earlyOutput.WithMeta(Input, TargetTimeZone).Create();
        }
        if (FlagOptions.IsEnabled(Include_TaskEntryCategoryParticipatingTaskEntry)) {
            var earlyOutput = new SharpMigrator.Frame<SharpMigrator.TaskEntryCategoryParticipatingEntityPacket>() {
                Original = {
                    Id = Id,
                    TaskEntryCategory = { Id = GetTaskEntryContextId_BySubject(TaskEntryCodeLookup, Input.TaskEntryContexts_Id) },
                    Participant = { Type = SharpMigrator.MigrationDbContextTables.TaskEntryPacket, Id = Id },
                    Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = SharpMigrator.PolymorphicIds.FromUser(GetUserId(Input.Created_ById)) },
                    Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value), By = SharpMigrator.PolymorphicIds.FromUser(GetUserId(Input.Updated_ById)) }
                }
            };
            yield return earlyOutput.WithMeta(Input, TargetTimeZone).CreateIfValid();
        }
        if (FlagOptions.IsEnabled(Include_Reminder)) {
            // Without Date_Reminder no reminder is yielded, even when the flag is on.
            if (Input.Date_Reminder is not null) {
                var earlyOutput = new SharpMigrator.Frame<SharpMigrator.ReminderPacket>() {
                    Original = {
                        Id = Id,
                        Remind_At = Input.Date_Reminder.WithTimeZone(TargetTimeZone.Value),
                        Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = SharpMigrator.PolymorphicIds.FromUser(GetUserId(Input.Created_ById)) },
                        Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value), By = SharpMigrator.PolymorphicIds.FromUser(GetUserId(Input.Updated_ById)) }
                    }
                };
                yield return earlyOutput.WithMeta(Input, TargetTimeZone).CreateIfValid();
            }
        }
        if (FlagOptions.IsEnabled(Include_ReminderRelatedTaskEntry)) {
            // This depends only on its own flag and the reminder date, not on Include_Reminder.
            if (Input.Date_Reminder is not null) {
                var earlyOutput = new SharpMigrator.Frame<SharpMigrator.ReminderRelatedEntityPacket>() {
                    Original = {
                        Id = Id,
                        Reminder = { Id = Id },
                        RelatedTo = SharpMigrator.PolymorphicIds.From(Id, SharpMigrator.MigrationDbContextTables.TaskEntryPacket),
                        Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = SharpMigrator.PolymorphicIds.FromUser(GetUserId(Input.Created_ById)) },
                        Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value), By = SharpMigrator.PolymorphicIds.FromUser(GetUserId(Input.Updated_ById)) }
                    }
                };
                yield return earlyOutput.WithMeta(Input, TargetTimeZone).CreateIfValid();
            }
        }
    }
}
