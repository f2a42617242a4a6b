/*
 * Turns each legacy calendar entry into up to two output frames: the entry itself, and a record
 * linking it to its calendar category. Each frame has its own include flag, and both frames share
 * one key derived from the entry's id. The link's participant therefore points back at the entry
 * packet. Times are converted to the target time zone before they are stored.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RalteFen.Agents;

class CalendarEntryAgent : Agent<CalendarEntry, Include_Any>
{
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
    
    /// <summary>
    /// Turns the entry's category id into a category key by subject. It is only consulted when the
    /// link frame is enabled.
    /// </summary>
    public required LookUpCodeCache_ByLookUpCodeCategory_BySubject CalendarCategories { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync (CalendarEntry Input, QueryExtractorInputContext InputContext)
    {
        // Computed once and reused three times: as the entry packet's id, and as both the id and
        // the participant id of the link packet.
        var packetKey = GetCalendarEntryId (Input.Id);

        if (FlagOptions.IsEnabled (Include_CalendarEntry))
        {
            // All-day entries get the AllDay kind and every other entry gets Normal. Start, end
            // and update times go through TargetTimeZone.Value. Creator and updater ids are mapped
            // with GetUserId before FromUser wraps them.
            yield return new Frame<CalendarEntryPacket>
            {
                Original =
                {
                    Id = packetKey,
                    Kind = Input.IsAllDay ? CalendarEntryPacketKind.AllDay : CalendarEntryPacketKind.Normal,
                    Subject = Input.Subject,
                    Description = TextMember.FromText (Input.Description),
                    Location = Input.Location,
                    Date =
                    {
                        From = Input.Date_From.WithTimeZone (TargetTimeZone.Value),
                        Till = Input.Date_Till.WithTimeZone (TargetTimeZone.Value)
                    },
                    Created =
                    {
                        By = GetUserId (Input.Created_ById).FromUser ()
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone (TargetTimeZone.Value),
                        By = GetUserId (Input.Updated_ById).FromUser ()
                    }
                }
            }
            .WithMeta (Input, TargetTimeZone)
            .Create ();
        }

        if (FlagOptions.IsEnabled (Include_CalendarEntryCategoryParticipatingCalendarEntry))
        {
            // Unlike the entry frame, this frame is finished with CreateIfValid rather than
            // Create. Its participant pairs the calendar-entry table name with the same key used
            // for the frame above.
            yield return new Frame<CalendarEntryCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = packetKey,
                    CalendarEntryCategory =
                    {
                        Id = GetCalendarEntryContextId_BySubject (CalendarCategories, Input.CalendarEntryCategoryID)
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.CalendarEntryPacket, 
                        Id = packetKey
                    },
                    Created =
                    {
                        By = GetUserId (Input.Created_ById).FromUser ()
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone (TargetTimeZone.Value),
                        By = GetUserId (Input.Updated_ById).FromUser ()
                    },
                }
            }
            .WithMeta (Input, TargetTimeZone)
            .CreateIfValid ();
        }
    }
}
