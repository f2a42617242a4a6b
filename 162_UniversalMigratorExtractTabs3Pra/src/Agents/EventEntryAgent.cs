/*
 * Turns each legacy event entry into storage frames for either a calendar entry or a task entry,
 * plus the link rows around it. The agent first resolves ids through the injected user, matter and
 * calendar-category caches. It then runs a fixed sequence of blocks, each gated by the entry type
 * and by one Include flag, and yields one frame per enabled output. A calendar entry can yield the
 * entry itself, its category link, its matter link and one row per participant. A task entry can
 * yield the task, its matter link and one assignment row per user.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3PracticeMaster.Caching;
using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Agents;

/// <summary>
/// Every property below is required and init-only, so each flag and cache must be set in the object
/// initializer when the agent is built; the protected getters keep them readable only by the agent
/// and its subclasses.
/// </summary>
internal class EventEntryAgent : Agent<EventEntry, Include_Any>
{
    /// <summary>
    /// Each Include_* value is passed to FlagOptions.IsEnabled to switch one kind of output frame
    /// on or off.
    /// </summary>
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
    /// <summary>
    /// The caches are read through ByIds and FirstOrDefault, so only the first match for a key is
    /// used.
    /// </summary>
    public required MatterCache_ByReferenceCode Matters { protected get; init; }
    public required UserCache_ByReferenceCode Users_ByReferenceCode { protected get; init; }
    public required UserCache_ByUserName Users_ByUserName { protected get; init; }
    public required ContactCache_ByRpKey Contacts { protected get; init; }
    public required CalendarEntryCategoryCache_ByReferenceCode CalendarEntryCategories { protected get; init; }

    /// <summary>
    /// This is an async iterator, so frames are produced lazily as the caller enumerates. An entry
    /// whose Type is neither CalendarEntry nor TaskEntry still runs the lookups below but yields
    /// nothing.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(EventEntry Input, QueryExtractorInputContext InputContext)
    {
        string entryId = $"{Input.Id}";
        // When the lookup yields no category, FirstOrDefault gives null, and the interpolation
        // turns that into an empty string rather than throwing.
        string categoryId = $"{CalendarEntryCategories.ByIds[Input.CalendarCategory_ReferenceCode].FirstOrDefault()?.Id}";
        // Creator and updater are resolved once here and shared by the calendar and task blocks.
        string createdBy = GetUserId(Input.Created_By_ReferenceCode, Users_ByReferenceCode, Users_ByUserName);
        string updatedBy = GetUserId(Input.Updated_By_ReferenceCode, Users_ByReferenceCode, Users_ByUserName);
        // The matter id is resolved the same way as the category id and feeds both related-matter
        // blocks.
        string matterId = $"{Matters.ByIds[Input.MatterId].FirstOrDefault()?.Id}";

        // All four calendar blocks test Type separately, so disabling one flag does not suppress
        // the others.
        if (Input.Type is EventEntryType.CalendarEntry && FlagOptions.IsEnabled(Include_CalendarEntry, false))
        {
            // Date and audit timestamps are each converted with TargetTimeZone.Value; the task
            // packet below carries no Date.
            yield return new Frame<Storage.CalendarEntryPacket>
            {
                Original =
                {
                    Id = entryId,
                    Description = Storage.TextMember.FromText(Input.Description),
                    Date =
                    {
                        From = Input.Date_From.WithTimeZone(TargetTimeZone.Value),
                        Till = Input.Date_Till.WithTimeZone(TargetTimeZone.Value)
                    },
                    IsPrivate = Input.IsPrivate,
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(createdBy)
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(updatedBy)
                    }
                }
            }.Create();
        }

        // This packet reuses entryId both as its own Id and as the participant Id, linking the
        // category to the calendar entry by table type and id.
        if (Input.Type is EventEntryType.CalendarEntry && FlagOptions.IsEnabled(Include_CalendarEntryCategoryParticipatingCalendarEntry, false))
        {
            yield return new Frame<Storage.CalendarEntryCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = entryId,
                    CalendarEntryCategory = { Id = categoryId },
                    Participant =
                    {
                        Type = Storage.MigrationDbContextTables.CalendarEntryPacket,
                        Id = entryId
                    }
                }
            }.CreateIfValid();
        }

        // RelatedTo pairs the resolved matter id with the Matter table type, so the link is
        // polymorphic rather than a plain foreign key.
        if (Input.Type is EventEntryType.CalendarEntry && FlagOptions.IsEnabled(Include_CalendarEntryRelatedMatter, false))
        {
            yield return new Frame<Storage.CalendarEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = entryId,
                    CalendarEntry = { Id = entryId },
                    RelatedTo = PolymorphicIds.From(matterId, Storage.MigrationDbContextTables.MatterPacket)
                }
            }.CreateIfValid();
        }

        if (Input.Type is EventEntryType.CalendarEntry && FlagOptions.IsEnabled(Include_CalendarEntryParticipatingUser, false))
        {
            foreach (string participatingUser in Input.ParticipatingUsers_ReferenceCode)
            {
                // Calendar participants, like task assignees below, go through GetUserId with
                // both user caches.
                string userId = GetUserId(participatingUser, Users_ByReferenceCode, Users_ByUserName);
                // The row id is built from entryId and the raw reference code, not the resolved
                // userId, giving one row per listed code.
                yield return new Frame<Storage.CalendarEntryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(entryId, participatingUser),
                        CalendarEntry = { Id = entryId },
                        Participant =
                        {
                            Type = Storage.MigrationDbContextTables.UserPacket,
                            Id = userId
                        }
                    }
                }.CreateIfValid();
            }
        }

        // Tasks reuse the same entryId, createdBy and updatedBy as calendar entries, but they take
        // a priority in place of a date range.
        if (Input.Type is EventEntryType.TaskEntry && FlagOptions.IsEnabled(Include_TaskEntry, false))
        {
            // The nine legacy levels fall into three bands of three, and any other value falls
            // back to Normal. For example, High_8 maps to High and Low_2 maps to Low.
            Storage.TaskEntryPacketPriority priority = Input.Priority switch
            {
                EventEntryPriority.Low_1 or EventEntryPriority.Low_2 or EventEntryPriority.Low_3 => Storage.TaskEntryPacketPriority.Low,
                EventEntryPriority.Normal_4 or EventEntryPriority.Normal_5 or EventEntryPriority.Normal_6 => Storage.TaskEntryPacketPriority.Normal,
                EventEntryPriority.High_7 or EventEntryPriority.High_8 or EventEntryPriority.High_9 => Storage.TaskEntryPacketPriority.High,
                _ => Storage.TaskEntryPacketPriority.Normal
            };

            yield return new Frame<Storage.TaskEntryPacket>
            {
                Original =
                {
                    Id = entryId,
                    Description = Storage.TextMember.FromText(Input.Description),
                    Priority = priority,
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(createdBy)
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(updatedBy)
                    }
                }
            }.CreateIfValid();
        }

        // This mirrors the calendar related-matter block, keyed by TaskEntry instead of
        // CalendarEntry.
        if (Input.Type is EventEntryType.TaskEntry && FlagOptions.IsEnabled(Include_TaskEntryRelatedMatter, false))
        {
            yield return new Frame<Storage.TaskEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = entryId,
                    TaskEntry = { Id = entryId },
                    RelatedTo = PolymorphicIds.From(matterId, Storage.MigrationDbContextTables.MatterPacket)
                }
            }.CreateIfValid();
        }

        // Task assignees are read from the same ParticipatingUsers_ReferenceCode list that
        // calendar entries use for participants.
        if (Input.Type is EventEntryType.TaskEntry && FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser, false))
        {
            foreach (string participatingUser in Input.ParticipatingUsers_ReferenceCode)
            {
                string userId = GetUserId(participatingUser, Users_ByReferenceCode, Users_ByUserName);
                // As with calendar participants, the id combines entryId with the raw code.
                // AssignedTo wraps the resolved id with PolymorphicIds.FromUser instead of setting
                // a table type by hand.
                yield return new Frame<Storage.TaskEntryAssignedToEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(entryId, participatingUser),
                        TaskEntry = { Id = entryId },
                        AssignedTo = PolymorphicIds.FromUser(userId)
                    }
                }.CreateIfValid();
            }
        }
    }
}
