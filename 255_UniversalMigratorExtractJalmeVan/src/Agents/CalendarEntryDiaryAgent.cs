/*
 * Turns one legacy calendar diary row into a stream of migration packets: the calendar entry
 * itself, its participating contact, its related matter, two reminders with their links back to
 * the entry, a category link, and, for statute-of-limitation rows, a statute date custom field on
 * the matter. Each output is gated by its own include switch and passed through CreateIfValid
 * before being yielded. All packets key off the single entry id derived from Input.Id, so the
 * separately emitted links line up with the entry they describe.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Storage;
using MigrationDbContextTables = UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class CalendarEntryDiaryAgent : Agent<CalendarEntryDiary, Include_Any>
{
    /// <summary>
    /// Each required include switch is set at initialisation and gates exactly one kind of yielded
    /// packet below; the reminder switch and the reminder link switch are checked separately for
    /// each of the two reminders.
    /// </summary>
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
    public required Include_Reminder Include_Reminder { protected get; init; }
    public required Include_ReminderRelatedCalendarEntry Include_ReminderRelatedCalendarEntry { protected get; init; }
    public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryDiary Input, QueryExtractorInputContext InputContext)
    {
        // Both ids are computed once up front so every packet that refers to the entry or the
        // matter carries the same value.
        var id = GetCalendarEntryDiaryId(Input.Id);
        var caseId = GetMatterId(Input.Matter_Id);

        var tz_from = Input.Date_From.WithTimeZone(TargetTimeZone.Value);
        // A missing duration counts as zero, so the end equals the start; for example, a 09:00
        // start with no duration gives 09:00 to 09:00 and an all-day entry, while a one-hour
        // duration gives 10:00 and a normal entry. A null start leaves the end null.
        var tz_till = tz_from?.Add(Input.Duration ?? TimeSpan.Zero).WithTimeZone(TargetTimeZone.Value);
        var kind = tz_from == tz_till ? CalendarEntryPacketKind.AllDay : CalendarEntryPacketKind.Normal;

        // The entry packet needs a start date, but the link and reminder packets further down are
        // still yielded when the start is null, pointing at this id.
        if (Include_CalendarEntry.IsEnabled(false) && tz_from is not null)
        {
            yield return new Frame<CalendarEntryPacket>
            {
                Original =
                {
                    Id = id,
                    Kind = kind,
                    Description = TextMember.FromText(Input.Description),
                    Location = Input.Location,
                    Date =
                    {
                        From = tz_from,
                        Till = tz_till,
                    },
                    IsPrivate = Input.IsPrivate,
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(
                            TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(
                            GetUserId(Input.Created_By_UserId)),
                    },
                },
                Source =
                {
                    Content = SerializeToString(Input.Raw_Content),
                },
            }.CreateIfValid();
        }

        if (Include_CalendarEntryParticipatingContact.IsEnabled(false))
        {
            // The row holds one contact, so the list has a single participant with order 1; the
            // order both sets the display order and is prefixed onto the entry id to form the
            // participant's own id.
            foreach ((var contact_id, int order) in new[]
            {
                (GetContactId(Input.Contact_Id), 1),
            })
            {
                yield return new Frame<CalendarEntryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.PrefixId(id, order),
                        DisplayOrder = order,
                        CalendarEntry =
                        {
                            Id = id,
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = contact_id,
                        },
                    },
                }.CreateIfValid();
            }
        }

        if (Include_CalendarEntryRelatedMatter.IsEnabled(false))
        {
            // The link reuses the entry id as its own id, which is distinct only by packet type.
            yield return new Frame<CalendarEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = id,
                    CalendarEntry =
                    {
                        Id = id,
                    },
                    RelatedTo = PolymorphicIds.From(
                        caseId,
                        MigrationDbContextTables.MatterPacket),
                },
            }.CreateIfValid();
        }

        // Two reminders per row: order 1 is the start minus the minute offset, order 2 the start
        // minus the day offset. For example, a 10:00 start with a 15-minute offset gives 09:45 for
        // the first. With no start both dates are null.
        var reminderDates = new[]
        {
            (tz_from?.AddMinutes(-Input.Reminder_OffsetMinutes), 1),
            (tz_from?.AddDays(-Input.Reminder_OffsetDays), 2),
        };

        foreach ((var remind_at, int order) in reminderDates)
        {
            // Computed once per reminder so the reminder packet and its link to the entry share
            // the same id.
            var reminderId = Frame.PrefixId(id, order);

            if (Include_Reminder.IsEnabled(false))
            {
                yield return new Frame<ReminderPacket>
                {
                    Original =
                    {
                        Id = reminderId,
                        Remind_At = remind_at.WithTimeZone(
                            TargetTimeZone.Value),
                    },
                }.CreateIfValid();
            }

            if (Include_ReminderRelatedCalendarEntry.IsEnabled(false))
            {
                yield return new Frame<ReminderRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = reminderId,
                        Reminder =
                        {
                            Id = reminderId,
                        },
                        RelatedTo = PolymorphicIds.From(
                            id,
                            MigrationDbContextTables.CalendarEntryPacket),
                    },
                }.CreateIfValid();
            }
        }

        if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled(false))
        {
            // The category link, like the matter link, uses the entry id as its own id and names
            // the entry as participant.
            yield return new Frame<CalendarEntryCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = id,
                    CalendarEntryCategory =
                    {
                        Id = GetCalendarEntryCategoryId(Input.Category_Id),
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.CalendarEntryPacket,
                        Id = id,
                    },
                },
            }.CreateIfValid();
        }

        // Only rows flagged as statute of limitation add a value; it stores the start date as a
        // string in the matter's static statute date custom field.
        if (Include_MatterCustomFieldValue.IsEnabled(false) && Input.IsStatuteOfLimitation)
        {
            yield return new Frame<CustomFieldValuePacket>
            {
                Original =
                {
                    Id = id,
                    Value = CustomFieldValuePacket.StringValue(
                        Input.Date_From.WithTimeZone(
                            TargetTimeZone.Value)),
                    Parent = PolymorphicIds.From(
                        caseId,
                        MigrationDbContextTables.MatterPacket),
                    CustomFieldDefinition =
                    {
                        Id = GetStaticCustomFieldDefinitionId(
                            MigrationDbContextTables.MatterPacket,
                            CustomFieldDefinitionPacketNames.Statute_Date),
                    },
                },
            }.CreateIfValid();
        }
    }
}
