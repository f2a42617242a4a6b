/*
 * Turns each Calendly event read from the Cache query into migration packets. The packets are a
 * category link, the calendar entry itself, links to participating users, links to the invitee and
 * guest email addresses, and custom field values. ConvertItemAsync yields each packet kind only
 * when its Include setting's IsEnabled check passes, so any subset of kinds can be produced. Every
 * packet points back to the calendar entry id taken from the event's Uuid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Support;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Calendly;
using UniversalMigrator.Common.Calendly.Caching;
using UniversalMigrator.Connectivity.Calendly;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Calendly.Agents;

class EventAgent
    : Agent<EventJson, Include_Any>
{
    /// <summary>
    /// Gates the packet that links the entry to its event type as a category. It is checked first,
    /// so that packet comes before the entry packet in the output.
    /// </summary>
    public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }

    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }

    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

    public required Include_CalendarEntryParticipatingEmailAddress Include_CalendarEntryParticipatingEmailAddress { protected get; init; }

    public required Include_CalendarEntryCustomFieldValue Include_CalendarEntryCustomFieldValue { protected get; init; }

    public required EventCategoryApiCache EventCategories { protected get; init; }

    /// <summary>
    /// The source of events that GetItemsAsync hands to the base agent unchanged.
    /// </summary>
    public required EventApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(EventJson Input, QueryExtractorInputContext InputContext)
    {
        // A missing Uuid falls back to StringDecoder.LookupText31(). The same value is reused as
        // the entry id in every packet below.
        string calendarEntryId = Input.Uuid ?? StringDecoder.LookupText31();
        string calendarEntryPacketType = MigrationDbContextTables.CalendarEntryPacket;

        // The category id is the event type's Id interpolated as text, so a missing Event_Type
        // gives an empty id. The participant is the entry itself, typed as a calendar entry
        // packet.
        if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled(false))
            yield return new Frame<CalendarEntryCategoryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = calendarEntryId,
                        CalendarEntryCategory =
                        {
                            Id = $"{Input.Event_Type?.Id}",
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.CalendarEntryPacket,
                            Id = calendarEntryId,
                        },
                    },
                }
                .CreateIfValid();

        if (Include_CalendarEntry.IsEnabled(false))
        {
            // Cancelled is nullable. Only an explicit true archives the entry; null or false
            // leaves it Active.
            PacketStatus status = Input.Cancelled == true ? PacketStatus.Archived : PacketStatus.Active;
            // Merges the plain location with the external join URL and phone number, dropping
            // blank ones. For example, Location null, Join_Url "u", Phone_Number "p" gives "u" and
            // "p" joined by JoinLine.
            string location = new[]
                {
                    Input.Location,
                    Input.External_Location?.Join_Url,
                    Input.External_Location?.Phone_Number,
                }
                .WhereIsNotBlank()
                .JoinLine();

            // The full event is serialized into Source.Content next to the mapped fields, so
            // nothing from the input is lost.
            yield return new Frame<CalendarEntryPacket>
                {
                    Original =
                    {
                        Status = status,
                        Id = calendarEntryId,
                        Subject = Input.Name.Coalesce(),
                        Location = location,
                        Date =
                        {
                            From = Input.Start_Time,
                            Till = Input.End_Time,
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                    },
                }
                .Create();
        }

        if (Include_CalendarEntryParticipatingUser.IsEnabled(false))
        {
            // A null Page_Members list yields no user links. Each link id aggregates the entry and
            // user ids, so a member listed twice produces the same id twice.
            foreach (EventJsonPageMember pageMember in Input.Page_Members.EmptyIfNull())
            {
                string userId = pageMember.Uuid ?? StringDecoder.LookupText31();
                yield return new Frame<CalendarEntryParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(calendarEntryId, userId),
                            CalendarEntry =
                            {
                                Id = calendarEntryId,
                            },
                            Participant =
                            {
                                Type = MigrationDbContextTables.UserPacket,
                                Id = userId,
                            },
                        },
                    }
                    .Create();
            }
        }

        // Produces a packet only when an invitee object is present. Its id is the invitee Id as
        // text, which is empty when that Id is null.
        if (Include_CalendarEntryParticipatingEmailAddress.IsEnabled(false) &&
            Input.Invitee is EventJsonInvitee invitee)
        {
            yield return new Frame<CalendarEntryParticipatingEmailAddressPacket>
                {
                    Original =
                    {
                        Id = $"{invitee.Id}",
                        CalendarEntry =
                        {
                            Id = calendarEntryId,
                        },
                        Participant =
                        {
                            Email = invitee.Email.Coalesce(),
                            Name = invitee.Name.Coalesce(),
                        },
                    },
                }
                .CreateIfValid();
        }

        if (Include_CalendarEntryParticipatingEmailAddress.IsEnabled(false) &&
            Input.Event_Guest_Emails.EmptyIfNull().ToHashSet(StringComparer.InvariantCultureIgnoreCase) is { } guest_emails)
            foreach (string guest_email in guest_emails)
                yield return new Frame<CalendarEntryParticipatingEmailAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(calendarEntryId, guest_email),
                            CalendarEntry =
                            {
                                Id = calendarEntryId,
                            },
                            Participant =
                            {
                                Email = guest_email.Coalesce(),
                            },
                        },
                    }
                    .CreateIfValid();

        if (Include_CalendarEntryCustomFieldValue.IsEnabled(false))
        {
            // A lookup is used because several custom field definitions may share a name. The
            // first definition under a name is the one matched below.
            ILookup<string, CustomFieldDefinitionJson> eventTypeCustomFieldsByName = (Input.Event_Type?.Custom_Fields).EmptyIfNull().ToLookup(x => x.Name);
            foreach (EventJsonField jsonField in (Input.Invitee?.Event_Fields).EmptyIfNull())
            {
                // An unmatched name gives an empty sequence, so FirstOrDefault is null and the
                // interpolation yields "". That blank id is then replaced by the LookupText32
                // fallback.
                string customFieldId = $"{eventTypeCustomFieldsByName[jsonField.Name].FirstOrDefault()?.Id}";
                if (customFieldId.IsBlank())
                    customFieldId = StringDecoder.LookupText32();

                // The value's position is part of the id. Values ["a","a"] on one field therefore
                // give two distinct packets, with indexes 0 and 1. A null Values list gives none.
                foreach ((int customFieldValueIndex, string customFieldValue) in jsonField.Values.EmptyIfNull().WithIndexes())
                    yield return new Frame<CustomFieldValuePacket>
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(calendarEntryId, customFieldId, jsonField.Name, $"{customFieldValueIndex}"),
                                Value = customFieldValue.Coalesce(),
                                Parent = PolymorphicIds.From(calendarEntryId, calendarEntryPacketType),
                                CustomFieldDefinition =
                                {
                                    Id = customFieldId,
                                },
                            },
                        }
                        .CreateIfValid();
            }
        }
    }

    /// <summary>
    /// Events are enumerated lazily from Cache. Cancellation is left to the query itself, since the
    /// token is not passed to it here.
    /// </summary>
    protected override IAsyncEnumerable<EventJson> GetItemsAsync(CancellationToken Token) =>
        Cache;
}
