/*
 * Takes each calendar entry record from the query and fetches its full event through the API
 * client by CalendarEventId. From that event it yields up to three kinds of packet: the entry
 * itself, a link from the entry to its project as a matter, and one participant link for each
 * qualifying attendee. Each kind has its own include option. All of them share one aggregate id,
 * which lets the links point at the entry packet. When the record is null, has no CalendarEventId,
 * or the fetch returns null, nothing is yielded.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

#pragma warning disable CS9113 // Parameter is unread.

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class ProjectCalendarEntryAgent : Agent<ProjectCalendarEntryJson, Include_Any>
{
    public required Include_CalendarEntry                 Include_CalendarEntry                    { protected get; init; }
    public required Include_CalendarEntryRelatedMatter    Include_CalendarEntryRelatedMatter       { protected get; init; }
    public required Include_CalendarEntryRelatedContact   Include_CalendarEntryParticipatingContact { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser  { protected get; init; }
    public required Include_CalendarEntry_DateRange       Include_CalendarEntry_DateRange          { protected get; init; }
    public required ProjectCalendarEntryApiQuery          Cache                                    { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
                                                           ProjectCalendarEntryJson? OriginalInput,
                                                           QueryExtractorInputContext InputContext,
                                                           AgentContext AgentContext)
    {
        // Input stays null unless a record with an event id leads to a non-null API result.
        EventJson? Input = default;
        if (OriginalInput?.CalendarEventId is { } EventId)
        {
            EventJson? ApiInput = await
                AgentContext.ApiClient.CalendarEntry.GetAsync(EventId).DefaultAwait();
            // Input is still null at this point, so a null API result leaves it null and the whole
            // item is skipped below.
            Input = ApiInput ?? Input;
        }

        if (Input is not null)
        {
            // The entry id combines creator id, event unique id and calendar event id. A missing
            // unique or event id becomes an empty string, so an id is still built. The entry
            // packet and every link packet use this same value.
            string AggregateId = Frame.AggregateId(
                $"{Input.CreatorId}", 
                Input.EventUniqueId    ?? "",
                Input.CalendarEventId ?? "");
                
            if(Include_CalendarEntry.IsEnabled())
            {
                Frame<CalendarEntryPacket> In = new (); 
                In.Original.Id          = AggregateId                     ;
                In.Original.Kind        = CalendarEntryPacketKind.IsAllDay(Input.AllDay);
                In.Original.Subject     = Input.Title                     ?? "";
                In.Original.Description = TextMember.FromText(Input.Notes ?? "");
                In.Original.Location    = Input.Location                  ?? "";
                In.Original.Date.From   = Input.Start;
                In.Original.Date.Till   = Input.End  ;
                // The creator is recorded as a user reference built from CreatorId.
                In.Original.Created.By  = PolymorphicIds.FromUser($"{Input.CreatorId}");
                In.Source.Content       = Serialize(Input);
                In.Source.View_Url      = GetViewUrl(Input);
                yield return In.Create();
            }

            if (Include_CalendarEntryRelatedMatter.IsEnabled())
            {
                // The project is linked as a matter packet by its ProjectId formatted as text.
                string RelatedId   = $"{Input.ProjectId}";
                string RelatedType = MigrationDbContextTables.MatterPacket;
                Frame<CalendarEntryRelatedEntityPacket> In = new(); In.Original.Id = AggregateId;
                In.Original.CalendarEntry.Id = AggregateId;
                In.Original.RelatedTo        = PolymorphicIds.From(RelatedId, RelatedType);
                // This link goes through CreateIfValid, not the Create used for the entry packet.
                yield return In.CreateIfValid();
            }
            {
                foreach (EventAttendeeJson Each in Input.Attendees.EmptyIfNull())
                {
                    string UserId   = $"{Each.UserId}";
                    string ContactId= $"{Each.PersonId}";
                        
                    (string? AttendeeId, string Type) =
                        PolymorphicIds.FirstValidOrBlank( 
                            (UserId, MigrationDbContextTables.UserPacket),
                            (ContactId, MigrationDbContextTables.ContactPacket)
                        );
                    // The candidate pairs list user before contact. The resulting Type is tested
                    // against both the contact and user include options, so either option can
                    // admit the attendee.
                    if ((Include_CalendarEntryParticipatingContact.Includes_Child(Type)) ||
                        (Include_CalendarEntryParticipatingUser   .Includes_Child(Type)))
                    {
                        // ParticipatingEntry
                        Frame<CalendarEntryParticipatingEntityPacket> In = new(); 
                        // The attendee's own Id is combined with the entry id, so each participant
                        // link gets its own id within the entry.
                        In.Original.Id                  = Frame.AggregateId(AggregateId, $"{Each.Id}");
                        In.Original.CalendarEntry.Id    = AggregateId;
                        In.Original.Participant.Type    = Type;
                        In.Original.Participant.Id      = AttendeeId;
                        yield return In.CreateIfValid();
                    }
                }
            }
        }
    }

    protected override IAsyncEnumerable<ProjectCalendarEntryJson> GetItemsAsync(CancellationToken Token)
    {
        // The calendar entry query is the item source for the base agent.
        return Cache;
    }
}
