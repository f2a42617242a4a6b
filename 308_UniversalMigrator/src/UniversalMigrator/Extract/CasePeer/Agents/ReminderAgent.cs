/*
 * Turns each cached reminder record into migration frames: a reminder packet, one participant link
 * per directed-to user, and one related-task link. Each of the three kinds has its own include
 * flag, and each flag defaults to off. GetItemsAsync supplies the records, and ConvertItemAsync
 * yields frames lazily as the caller enumerates them.
 */
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Storage;
using Unit = UniversalMigrator.Agents.Include_Any;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal class ReminderAgent : Agent<ReminderJson, Unit>
{
    public required Include_Reminder Include_Reminder { protected get; init; }

    public required Include_ReminderParticipatingUser Include_ReminderParticipatingUser { protected get; init; }

    public required Include_ReminderRelatedTaskEntry Include_ReminderRelatedTaskEntry { protected get; init; }

    public required Common.CasePeer.Agents.ReminderApiQuery Cache { protected get; init; }

    [UsedImplicitly(ImplicitUseKindFlags.Access)]
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ReminderJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        var id = GetReminderId(Input.Id);

        if (FlagOptions.IsEnabled(Include_Reminder, false))
        {
            // The time is paired with the date at UTC offset zero. A date with no time becomes
            // midnight of that date, and a record with no date gives a null reminder time.
            var remindAt = Input.Attributes?.Date is { } date
                ? new DateTimeOffset(date, Input.Attributes?.Time ?? TimeOnly.MinValue, TimeSpan.Zero)
                : null as DateTimeOffset?;

            yield return FrameExtensions.Create(new Frame<ReminderPacket>
            {
                Original = { Id = id, Remind_At = remindAt },

                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                }
            }.WithMeta(Input));
        }

        if (FlagOptions.IsEnabled(Include_ReminderParticipatingUser, false))
        {
            // Missing relationships or directed-to data fall back to an empty list, so no
            // participant frames are produced.
            foreach (var item in Input.Relationships?.DirectedTo?.Data ?? [])
            {
                var participantId = GetCaseWorkerId(item.Id);
                var participantType = MigrationDbContextTables.UserPacket;

                // Combining the reminder and participant ids gives each pair its own frame id.
                yield return FrameExtensions.CreateIfValid(new Frame<ReminderParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, participantId),
                        Reminder = { Id = id },
                        Participant = { Type = participantType, Id = participantId },
                    }
                });
            }
        }

        if (FlagOptions.IsEnabled(Include_ReminderRelatedTaskEntry, false))
        {
            // The null-conditional chain passes a null id to GetCaseTaskId when the record has no
            // linked case task.
            var relatedTaskId = GetCaseTaskId(Input.Relationships?.Case_Task?.Data?.Id);
            var relatedTaskType = MigrationDbContextTables.TaskEntryPacket;

            // The link reuses the reminder id as its own, so each reminder gets at most one
            // related-task frame.
            yield return FrameExtensions.CreateIfValid(new Frame<ReminderRelatedEntityPacket>
            {
                Original =
                {
                    Id = id,
                    Reminder = { Id = id },
                    RelatedTo = PolymorphicIds.From(relatedTaskId, relatedTaskType),
                }
            });
        }
    }

    [UsedImplicitly(ImplicitUseKindFlags.Access)]
    protected override IAsyncEnumerable<ReminderJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
