using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FirmCentral.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Calendar.Events;
using UniversalMigrator.Connectivity.FirmCentral.Messages;
using TimeZoneConverter;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class CalendarEntryAgent : Agent<EventJson, Include_Any>
{
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }

    public required EventApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(EventJson Input, QueryExtractorInputContext InputContext)
    {
        // The entry id combines matter and event ids; every related and participant record below
        // is keyed from it, so it must stay stable across runs.
        var id = Frame.AggregateId(Input.MatterId, Input.Id);
        if (Include_CalendarEntry.IsEnabled(default))
        {
            //# Although the web application only support setting a fixed winter / summer timezone offset, in practice users allow the [Event.TimeZone] to define which timezone the [Event.StartDate] and [Event.EndDate] are saved as.
            //# This inconsistency means [Event.StartDate] and [Event.EndDate] are not reliable, and we must manually determine the provided timezone and convert it to the global workspace timezone.
            //#
            //# Summary of when dates are misrepresented:
            //# Event.StartDate and Event.EndDate both save their values encoded within local timezone based on the [Event.Timezone] property, instead of the [Event.IsAllDay] property.
            //# If timezone did match their respective dates, then Event.StartDate and Event.EndDate dates should always be in the server or workspace timezone.
            //#
            //# Real world examples of when legacy apps have shown Event.StartDate having a Timezone of +10:00, when Event.TimeZone should actually be US/Eastern.
            //# This has happened to entries with Event.IsAllDay flag enabled, and entries that have-had their time changed during editing (such as 10AM+10:00 to 10AM+11:00).
            var isAllDay = Input.IsAllDay ?? default;
            var start = Input.StartDate;
            var end = Input.EndDate;
            var tz = Input.TimeZone;
            // Blank or unrecognised zone names leave start and end exactly as received.
            if (tz!=null && tz.IsNotBlank() && TZConvert.TryGetTimeZoneInfo(tz, out var tzinfo))
            {
                // The offset is taken at the start instant (or a fixed minimum when start is null)
                // and applied to both ends, so an event spanning a daylight-saving change shifts
                // its end by the start's offset, not its own.
                var offset = tzinfo.GetUtcOffset(start ?? DateTimeOffsets.UnknownMin);
                // Adding the offset moves the wall-clock reading, then WithOffset relabels it; a
                // start of 10:00+00:00 in a +10:00 zone becomes 20:00+10:00, the same local
                // reading as 10:00 UTC.
                start = (start + offset)?.WithOffset(offset);
                end = (end + offset)?.WithOffset(offset);
            }

            // All-day entries keep their UTC date and time but are relabelled in the target zone,
            // so the calendar day is not pushed across midnight by the conversion above.
            if (isAllDay)
            {
                start = start?.UtcDateTime.WithTimeZone(TargetTimeZone.Value);
                end = end?.UtcDateTime.WithTimeZone(TargetTimeZone.Value);
            }

            var frame = new Frame<CalendarEntryPacket>
            {
                Original =
                {
                    Id = id,
                    Kind = CalendarEntryPacketKind.IsAllDay(isAllDay),
                    Subject = Input.Title ?? default!,
                    Description = TextMember.FromText(Input.Description ?? default!),
                    Location = Input.Location ?? default!,
                    Date =
                    {
                        From = start,
                        Till = end,
                    },
                    Created =
                    {
                        At = Input.CreatedDate,
                    },
                    Updated =
                    {
                        At = Input.ModifiedDate,
                    }
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            };
            yield return frame.Create();
        }
        if (Include_CalendarEntryRelatedMatter.IsEnabled(default))
        {
            // A missing matter id yields a blank id here; CreateIfValid is relied on to drop the
            // link rather than store one to nothing.
            var matterId = (Input.MatterId ?? default!).SafeFirmCentralId();
            var matterTable = MigrationDbContextTables.MatterPacket;
            var frame = new Frame<CalendarEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = id,
                    CalendarEntry =
                    {
                        Id = id,
                    },
                    RelatedTo = PolymorphicIds.From(matterId, matterTable),
                }
            };
            yield return frame.CreateIfValid();
        }
        foreach (var participant in Input.AttendeesV2.EmptyIfNull())
        {
            var attendeeId = Frame.AggregateId(id, participant.AttendeeId ?? default!);
            var participantId = participant.ParticipantId.Coalesce();
            // A contact is only linked when the attendee has no participant id, so one attendee
            // never produces both a user and a contact link with real ids.
            var contactId = participantId.IsBlank() ? participant.ContactId.Coalesce() : default!;
            foreach (var instance in new[]
            {
                ( Include_CalendarEntryParticipatingContact.IsEnabled(default), contactId, MigrationDbContextTables.ContactPacket ),
                ( Include_CalendarEntryParticipatingUser.IsEnabled(default), participantId, MigrationDbContextTables.UserPacket ),
            })
            {
                // Each kind of link is checked on its own switch; disabling one still emits the
                // other.
                if (!instance.Item1)
                {
                    continue;
                }
                var frame = new Frame<CalendarEntryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(attendeeId,instance.Item3),
                        CalendarEntry =
                        {
                            Id = id,
                        },
                        Participant =
                        {
                            Type = instance.Item3,
                            Id = instance.Item2,
                        }
                    }
                };
                yield return frame.CreateIfValid();
            }
        }
    }

    protected override IAsyncEnumerable<EventJson> GetItemsAsync(CancellationToken Token)
    {
        // Items come straight from the query; this agent adds no filtering or paging of its own.
        return Cache;
    }
}
