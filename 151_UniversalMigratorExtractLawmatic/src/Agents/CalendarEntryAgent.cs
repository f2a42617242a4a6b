/*
 * Turns each cached event record into migration packets: a calendar entry, a link to its
 * event-type category, one participation link per user, and, depending on the type of the event's
 * parent reference, a participation link or a matter relation. Events are read from the event
 * cache's SafeValues and streamed one at a time into ConvertItemAsync. Each packet kind is gated
 * by its own Include option, so any mix of them can be produced. The location and postal-address
 * caches are only consulted to build the calendar entry's location text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

internal class CalendarEntryAgent : Agent<EventJson, Include_Any>
{
    /// <summary>
    /// Include options that switch each packet kind on or off; they are only read, never changed
    /// here.
    /// </summary>
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }

    /// <summary>
    /// Lookup caches: Events supplies the items, EventTypes is not read in this class, and
    /// Locations plus PostalAddresses resolve an event's location reference to its name and address
    /// parts.
    /// </summary>
    public required EventApiCache Events { protected get; init; }
    public required EventTypeApiCache EventTypes { protected get; init; }

    public required EventLocationApiCache Locations { protected get; init; }
    public required PostalAddressApiCache PostalAddresses { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(EventJson Input, QueryExtractorInputContext InputContext)
    {
        // The event id is reused as the entry id, the category link id and the key part of every
        // aggregate id below.
        var Id = GetId(Input);

        if (FlagOptions.IsEnabled(Include_CalendarEntry, false))
        {
            // The location and address lookups are chained with null-conditional access, so a
            // missing location reference, location or address leaves the later parts null.
            var Location = Locations.ById.TryGetValue(Input.Relationships?.Location?.Data?.Id);
            var Address = PostalAddresses.ById.TryGetValue(Location?.Relationships?.Address?.Data?.Id);
            // Location name and address parts are gathered in a fixed order, blank ones are
            // dropped, and the rest are joined into one text; an event with no location yields
            // text built from an empty sequence.
            var Present = new[] { Location?.Attributes?.Name, Address?.Attributes?.Street, Address?.Attributes?.Street2, Address?.Attributes?.City_State_Zip, Address?.Attributes?.Country }.WhereIsNotBlank().JoinLine(1);

            yield return new Frame<CalendarEntryPacket>
            {
                Original =
                {
                    Id = Id,
                    Subject = Input.Attributes?.Name ?? MISSING,
                    Description = TextMember.FromText(Input.Attributes?.Description ?? MISSING),
                    Location = Present,
                    Date =
                    {
                        From = Input.Attributes?.Start_Date,
                        Till = Input.Attributes?.End_Date,
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUri(Input),
                }
            }.WithMeta(Input).Create();
        }

        if (FlagOptions.IsEnabled(Include_CalendarEntryCategoryParticipatingCalendarEntry, false))
        {
            // The calendar entry itself is recorded as the participant of its event-type category,
            // so Original.Id and Participant.Id both hold the event id; CreateIfValid is used
            // here, unlike the other packets, which use Create.
            yield return new Frame<CalendarEntryCategoryParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = Id,
                    CalendarEntryCategory =
                    {
                        Id = GetId(Input.Relationships?.Event_Type),
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.CalendarEntryPacket,
                        Id = Id,
                    }
                },
            }.CreateIfValid();
        }

        if (FlagOptions.IsEnabled(Include_CalendarEntryParticipatingUser, false))
        {
            // EmptyIfNull makes a missing user list produce no packets.
            foreach (var User_Reference in (Input.Relationships?.Users?.Data).EmptyIfNull())
            {
                var User_Id = GetId(User_Reference);
                var Type = MigrationDbContextTables.UserPacket;

                yield return new Frame<CalendarEntryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, User_Id),
                        CalendarEntry =
                        {
                            Id = Id,
                        },
                        Participant =
                        {
                            Type = Type,
                            Id = User_Id,
                        }
                    },
                }.Create();
            }
        }

        // The parent reference may be of any type; the two checks below are independent, so one
        // parent can produce both a contact participation and a matter relation.
        if (Input.Relationships?.Eventable?.Data is { } Parent_Reference)
        {
            var (Parent_Id, Parent_Type) = GetParentId(Parent_Reference);

            if (Include_CalendarEntryParticipatingContact.Includes_Child(Parent_Type))
            {
                yield return new Frame<CalendarEntryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, Parent_Type, Parent_Id),
                        CalendarEntry =
                        {
                            Id = Id,
                        },
                        Participant =
                        {
                            Type = Parent_Type,
                            Id = Parent_Id,
                        }
                    },
                }.Create();
            }

            if (Include_CalendarEntryRelatedMatter.Includes_Child(Parent_Type))
            {
                yield return new Frame<CalendarEntryRelatedEntityPacket>()
                {
                    Original =
                    {
                        Id = Id,
                        CalendarEntry =
                        {
                            Id = Id,
                        },
                        RelatedTo = PolymorphicIds.From(Parent_Id, MigrationDbContextTables.MatterPacket),
                    },
                }.Create();
            }
        }
    }

    /// <summary>
    /// Supplies the items that ConvertItemAsync converts, taken from the event cache's SafeValues.
    /// </summary>
    protected override IAsyncEnumerable<EventJson> GetItemsAsync(CancellationToken Token) =>
        Events.SafeValues.ToAsyncEnumerable();
}
