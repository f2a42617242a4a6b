/*
 * Reads contact timeline entries from the Clio Grow query and fans each one out into packet frames
 * according to its concrete type. Notes become note packets attached to the contact that owns the
 * timeline. Tasks become a task packet plus one frame per assigned user and one per linked
 * contact. Four include switches gate these families independently, so a task's assignment or
 * contact-link frames can be emitted even when the task packet itself is switched off. Entries of
 * any other type match no case and yield nothing.
 */
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClioGrow.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.ClioGrow.Caching;

internal class ContactTimelineEntryAgent
    : Agent<TimelineEntryJson, Include_Any>
{
    public required Include_ContactNote Include_ContactNote { protected get; init; }

    public required Include_TaskEntry Include_TaskEntry { protected get; init; }

    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

    public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }

    /// <summary>
    /// GetItemsAsync hands this query back as the item sequence, so it is the only source of
    /// timeline entries for this agent.
    /// </summary>
    public required ContactTimelineEntryApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        TimelineEntryJson Root,
        QueryExtractorInputContext InputContext)
    {
        // GetObj exposes the typed entry inside the wrapper. Root is kept because the note's
        // parent contact id is read from Root.Parent, not from the typed entry.
        switch (Root.GetObj())
        {
            case NoteTimelineEntryJson Input:
            {
                var Id = $"{Input.Id}";

                // One note frame is produced when enabled. A missing Created_At gives a null Date
                // through the ?. operator rather than throwing.
                if (Include_ContactNote.IsEnabled())
                {
                    // The note hangs under the contact whose timeline listed it.
                    yield return new Frame<NotePacket>
                    {
                        Original =
                        {
                            Id = Id,
                            Description = { Text = Input.Body },
                            Date = Input.Created_At?.Iso,
                            Parent = PolymorphicIds.FromContact($"{Root.Parent?.Id}")
                        },
                        Source =
                        {
                            Content = Serialize(Input)
                        }
                    }
                    .Create();
                }
            }
            break;
            case TaskTimelineEntryJson Input:
            {
                var Id = $"{Input.Id}";

                // The task packet carries only the description and the two timestamps, and either
                // timestamp is null when the source value is missing.
                if (Include_TaskEntry.IsEnabled())
                {
                    yield return new Frame<TaskEntryPacket>
                    {
                        Original =
                        {
                            Id = Id,
                            Description = { Text = Input.Description },
                            Created = { At = Input.Created_At?.Iso },
                            Completed = { At = Input.Completed_On?.Iso }
                        },
                        Source =
                        {
                            Content = Serialize(Input)
                        }
                    }
                    .Create();
                }

                // Each element of the reminder list is used directly as a user id, and each
                // becomes its own assignment frame. AggregateId joins the task id with the user
                // id, so task 7 with users 3 and 5 gives two frames whose ids are built from (7,
                // 3) and (7, 5).
                if (Include_TaskEntryAssignedToUser.IsEnabled())
                {
                    foreach (var AssignedUserId in Input.Assigned_User_reminders.EmptyIfNull())
                    {
                        yield return new Frame<TaskEntryAssignedToEntityPacket>
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(Id, AssignedUserId),
                                TaskEntry =
                                {
                                    Id = Id
                                },
                                AssignedTo = PolymorphicIds.FromUser($"{AssignedUserId}")
                            },
                            Source =
                            {
                                Content = Serialize(Input)
                            }
                        }
                        .Create();
                    }
                }

                // Linked contacts follow the same pattern, keyed by each contact's Id. Every frame
                // points RelatedTo at that contact and repeats the whole task serialization as its
                // source content.
                if (Include_TaskEntryRelatedContact.IsEnabled())
                {
                    foreach (var LinkedContact in Input.Linked_contacts.EmptyIfNull())
                    {
                        yield return new Frame<TaskEntryRelatedEntityPacket>
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(Id, LinkedContact.Id),
                                TaskEntry =
                                {
                                    Id = Id
                                },
                                RelatedTo = PolymorphicIds.FromContact($"{LinkedContact.Id}")
                            },
                            Source =
                            {
                                Content = Serialize(Input)
                            }
                        }
                        .Create();
                    }
                }
            }
            break;
        }
    }

    /// <summary>
    /// The cached query object is returned as is, so enumerating this sequence is what drives
    /// reading from it.
    /// </summary>
    protected override IAsyncEnumerable<TimelineEntryJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
