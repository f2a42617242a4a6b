/*
 * Turns each legacy task entry into up to five migration packets: the task itself, its assignee
 * link, its contact and matter links, and its category membership. Each packet is emitted only
 * when its own include switch is enabled. All five share one id derived from the source task id,
 * so the link packets point back at the task packet. The task packet also carries a serialized
 * copy of the input and metadata, with its dates shifted into the target time zone. Its
 * description text is looked up in a shared note cache rather than read from the entry.
 */
using System.Collections.Frozen;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class TaskEntryAgent
    : Agent<TaskEntry, Include_Any>
{
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
    public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    public required Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { protected get; init; }
    public required NoteCache Notes { protected get; init; }

    /// <summary>
    /// Yields packets lazily in a fixed order: task, assignee, contact link, matter link, then
    /// category participation. A disabled include skips only its own block and leaves the others
    /// unaffected.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntry Input, QueryExtractorInputContext InputContext)
    {
        // Computed once and reused in several places: as the task packet id, as the TaskEntry
        // reference in every link packet, and as the participant id. This keeps all packets for
        // one entry consistent.
        var o_Id = GetTaskEntryId(Input.Id);

        if (Include_TaskEntry.IsEnabled())
        {
            // NotStarted and Incomplete both collapse to Active. Any status outside the three
            // known values becomes Unknown rather than failing.
            var o_Stage = Input.TaskEntryStatus switch
            {
                TaskEntryStatus.NotStarted => TaskEntryPacketStage.Active,
                TaskEntryStatus.Incomplete => TaskEntryPacketStage.Active,
                TaskEntryStatus.Complete   => TaskEntryPacketStage.Resolved,
                _ => TaskEntryPacketStage.Unknown
            };

            // Five legacy levels fold into three: VeryLow and Low become Low, and High and
            // VeryHigh become High. Unrecognised values map to None.
            var o_Priority = Input.TaskEntryPriority switch
            {
                TaskEntryPriority.VeryLow => TaskEntryPacketPriority.Low,
                TaskEntryPriority.Low => TaskEntryPacketPriority.Low,
                TaskEntryPriority.Normal => TaskEntryPacketPriority.Normal,
                TaskEntryPriority.High => TaskEntryPacketPriority.High,
                TaskEntryPriority.VeryHigh => TaskEntryPacketPriority.High,
                _ => TaskEntryPacketPriority.None
            };

            // Falls back to an empty description when the note map is null or has no entry for the
            // note id, so the text is never null.
            var o_Note_Description = Notes.ById?.TryGetValue(Input.NoteId)?.Description ?? string.Empty;

            // Completed.By names the assigned user only when a completion date exists. For an open
            // task, both the id and its type are passed as null, so no completer is recorded.
            var o = new Frame<TaskEntryPacket>
            {
                Original =
                {
                    Id = o_Id,
                    Stage = o_Stage,
                    Subject = Input.Subject,
                    Description =
                    {
                        Text = o_Note_Description,
                    },
                    Due =
                    {
                        At = Input.Date_Due.WithTimeZone(TargetTimeZone.Value),
                    },
                    Duration =
                    {
                        Estimate = Input.Hours_Estimated,
                        Actual = Input.Hours_Actual,
                    },
                    Priority = o_Priority,
                    Completed =
                    {
                        At = Input.Date_Completed.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.From(Input.Date_Completed is not null ? GetUserId(Input.Assigned_UserId) : null, Input.Date_Completed is not null ? MigrationDbContextTables.UserPacket : null),
                    }
                },
                Source =
                {
                    Content = SerializeToString(Input)
                }
            }.WithMeta(Input, TargetTimeZone);

            yield return o.Create();
        }

        if (Include_TaskEntryAssignedToUser.IsEnabled())
        {
            // The assignee link reuses the task id as its own id rather than deriving a separate
            // one.
            var o = new Frame<TaskEntryAssignedToEntityPacket>
            {
                Original =
                {
                    Id = o_Id,
                    TaskEntry =
                    {
                        Id = o_Id,
                    },
                    AssignedTo = PolymorphicIds.FromUser(GetUserId(Input.Assigned_UserId)),
                }
            }.CreateIfValid();

            yield return o;
        }

        if (Include_TaskEntryRelatedContact.IsEnabled())
        {
            var o_relatedToType = MigrationDbContextTables.ContactPacket;

            // The id is prefixed with the related entity type. This keeps the contact link and the
            // matter link distinct even though both are built from the same task id.
            var o = new Frame<TaskEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = Frame.PrefixId(o_relatedToType, o_Id),
                    TaskEntry =
                    {
                        Id = o_Id,
                    },
                    RelatedTo = PolymorphicIds.From(GetContactId(Input.Contact_Id), o_relatedToType),
                }
            }.CreateIfValid();

            yield return o;
        }

        if (Include_TaskEntryRelatedMatter.IsEnabled())
        {
            var o_relatedToType = MigrationDbContextTables.MatterPacket;

            // Same shape as the contact link, but it maps the project id and tags it with the
            // matter packet type.
            var o = new Frame<TaskEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = Frame.PrefixId(o_relatedToType, o_Id),
                    TaskEntry =
                    {
                        Id = o_Id,
                    },
                    RelatedTo = PolymorphicIds.From(GetProjectId(Input.Project_Id), o_relatedToType),
                }
            }.CreateIfValid();

            yield return o;
        }

        if (Include_TaskEntryCategoryParticipatingTaskEntry.IsEnabled())
        {
            // The participant is typed explicitly as a task entry packet, so through the shared id
            // the category link refers to this entry's task packet.
            var o = new Frame<TaskEntryCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = o_Id,
                    TaskEntryCategory =
                    {
                        Id = GetCategoryPresetId(Input.Category_Id),
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.TaskEntryPacket,
                        Id = o_Id,
                    },
                }
            }.CreateIfValid();

            yield return o;
        }
    }
}
