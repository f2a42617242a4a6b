/*
 * Turns each calendar appointment from the cached appointment query into up to two frames. The
 * first is a calendar entry packet holding the appointment's fields plus a serialized copy of the
 * input. The second is a related-entity packet that links the entry to a matter through the
 * appointment's action link. Each frame is emitted only when its own include flag is enabled.
 */
using CYNOVIA.FenviRex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using static System.String;

namespace UniversalMigrator.Extract.FenviRex.Agents;

internal class CalendarEntryAgent : Agent<CalendarAppointmentJson, Include_Any>
{
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
    public required CalendarAppointmentApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        CalendarAppointmentJson Input, QueryExtractorInputContext InputContext)
    {
        // The interpolated Id is used for the entry packet, for the relation packet's own Id and
        // for its CalendarEntry.Id, so the link points back to the entry made from the same
        // appointment.
        string id = $"{Input.Id}";
        // A missing Links object or a null Action both fall back to Empty rather than null.
        string fenviRexReference = Input.Links?.Action ?? Empty;
        // The link target is always typed as a matter packet, whatever the action link refers to.
        string type = MigrationDbContextTables.MatterPacket;

        if (Include_CalendarEntry.IsEnabled())
        {
            yield return (new Frame<CalendarEntryPacket>()
                {
                    Original =
                    {
                    Id = id,
                    Kind = CalendarEntryPacketKind.IsAllDay(Input.IsAllDay),
                    Subject = Input.Title ?? Empty,
                    Description = TextMember.FromText(Input.Description),
                    Location = Input.Location ?? Empty,
                    Date =
                    {
                        From = Input.StartTimestamp,
                        Till = Input.EndTimestamp
                    },
                    IsPrivate = Input.IsPrivate,
                    Created = { At = Input.CreatedTimestamp },
                    Updated = { At = Input.ModifiedTimestamp },
                    },
                    Source = { Content = Serialize(Input) }
                })
                .Create();
        }

        // This flag is checked separately from the entry flag, so a relation frame can be emitted
        // even when no entry frame is.
        if (Include_CalendarEntryRelatedMatter.IsEnabled())
        {
            yield return (new Frame<CalendarEntryRelatedEntityPacket>()
            {
                Original =
                {
                    Id = id,
                    CalendarEntry = { Id = id },
                    RelatedTo = PolymorphicIds.From(fenviRexReference, type),
                }
            }).CreateIfValid();
        }
    }

    /// <summary>
    /// Items are taken straight from the cached query, and the cancellation token is not passed on
    /// to it.
    /// </summary>
    protected override IAsyncEnumerable<CalendarAppointmentJson> GetItemsAsync(
        CancellationToken Token) => Cache;
}
