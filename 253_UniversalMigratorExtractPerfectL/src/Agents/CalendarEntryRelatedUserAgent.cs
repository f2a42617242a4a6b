/*
 * Turns one user-to-event row into a participant packet for a calendar entry or an assignee packet
 * for a task. It looks up the event in the calendar entry cache to decide which. When the event is
 * not found, the row is treated as a calendar participant. Each kind of packet is emitted only
 * when its include switch is enabled.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

internal class CalendarEntryRelatedUserAgent
    : Agent<CalendarEntryRelatedUser, Include_Any>
{
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
    public required CalendarEntryCache CalendarEntryCache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryRelatedUser Input, QueryExtractorInputContext InputContext)
    {
        var id = Input.Id ?? Frame.NewId();
        // A missing event id becomes a fresh id, which the cache lookup below cannot match, so
        // such a row falls to the calendar participant branch.
        var eventId = Input.Event_Id ?? Frame.NewId();
        var isTask = false;

        // The cache returns a sequence per id, and only the first match decides whether the event
        // is a task.
        var evt =  CalendarEntryCache.ByIds[eventId].FirstOrDefault();
        if (evt is not null)
        {
            isTask = evt.IsTask;
        }        
        
        // The two conditions exclude each other, so a row yields at most one packet.
        if (Include_CalendarEntryParticipatingUser.IsEnabled() && !isTask)
        {

            yield return new Frame<CalendarEntryParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = id,
                    CalendarEntry =
                    {
                        Id = eventId
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = Input.User_Id
                    }
                }
            }.CreateIfValid();
        }

        if (Include_TaskEntryAssignedToUser.IsEnabled() && isTask)
        {
            
            // The assignee packet points at the task through the same event id the calendar branch
            // uses for its entry.
            yield return new Frame<TaskEntryAssignedToEntityPacket>()
            {
                Original =
                {
                    Id = id,
                    TaskEntry =
                    {
                        Id = eventId
                    },
                    AssignedTo = PolymorphicIds.FromUser(Input.User_Id)
                }
            }.CreateIfValid();
     
        }
    }
}
