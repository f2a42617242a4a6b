/*
 * Turns each archived calendar-entry/user link row into at most one packet. The row becomes a
 * calendar participant link or a task assignment, depending on whether the archived entry it
 * points to is a task. CalendarEntryCache must already hold the archived entries so the lookup by
 * event id can decide which kind applies. Each output kind is also gated by its own include
 * switch.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

internal class CalendarEntryRelatedUserArchivedAgent
    : Agent<CalendarEntryRelatedUserArchived, Include_Any>
{
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser
    {
        protected get;
        init;
    }

    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser
    {
        protected get;
        init;
    }

    public required CalendarEntryArchivedCache CalendarEntryCache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryRelatedUserArchived Input, QueryExtractorInputContext InputContext)
    {
        // Missing ids fall back to a fixed marker string instead of null, so the cache lookup and
        // the packet ids always get a string.
        string id = Input.Id ?? "<unreadable>";
        string eventId = Input.Event_Id ?? "<unreadable>";
        bool isTask = false;
        {
            // Only the first cached entry with this event id is consulted. If none exists, isTask
            // stays false, so the row is treated as a calendar participant rather than a task
            // assignment.
            CalendarEntryArchived? input = this.CalendarEntryCache.ByIds[eventId].FirstOrDefault();
            if (input != null)
            {
                isTask = input.IsTask;
            }
        }

        // This branch and the task branch below test opposite values of isTask, so a single row
        // never yields both packets.
        if (Include_CalendarEntryParticipatingUser.IsEnabled() && !isTask)
        {
            Frame<CalendarEntryParticipatingEntityPacket> participant = new()
            {
                Original =
                {
                    Status = PacketStatus.Active,
                    Id = id,
                    CalendarEntry =
                    {
                        Id = eventId,
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = Input.User_Id,
                    },
                }
            };
            // The link keeps the source row's own id and points at the user named by User_Id.
            yield return participant.CreateIfValid()!;
        }

        // Archived task entries get an assignment to the user instead of a participant link.
        if (Include_TaskEntryAssignedToUser.IsEnabled() && isTask)
        {
            Frame<TaskEntryAssignedToEntityPacket> assignment = new()
            {
                Original =
                {
                    Status = PacketStatus.Active,
                    Id = id,
                    TaskEntry =
                    {
                        Id = eventId,
                    },
                    AssignedTo = PolymorphicIds.FromUser(Input.User_Id),
                }
            };
            yield return assignment.CreateIfValid()!;
        }
    }
}
