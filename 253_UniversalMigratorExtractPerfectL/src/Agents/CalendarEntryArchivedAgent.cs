/*
 * Turns one archived calendar row into at most two packets: a calendar entry and its link to a
 * matter when the row is not a task, or a task entry and its link to a matter when it is. Each
 * packet is emitted only when its own include switch is enabled. The location code is swapped for
 * its description from the location cache, and one id is shared by every packet from the row.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

internal class CalendarEntryArchivedAgent : Agent<CalendarEntryArchived, Include_Any>
{
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryArchivedRelatedMatters { protected get; init; }
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    public required LocationCache Locations { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryArchived Input, QueryExtractorInputContext InputContext)
    {
        // A missing source id gets a fresh one, and every packet below reuses that value so the
        // entry and its matter link refer to each other.
        var id = Input.Id ?? Frame.NewId();
        var from = Input.Date_From;
        var till = Input.Date_Till;
        var isTask = Input.IsTask;

        var location = Input.LocationCode;
        // When the cache has no entry for the code, the raw location code from the row is kept as
        // the location.
        var loc = Locations.ById.TryGetValue(Input.LocationCode, null);
        if (loc is not null)
        {
            location = loc.Description;
        }


        // IsTask picks the branch: the two calendar blocks run only for non-task rows and the two
        // task blocks only for task rows, so a row never yields both a calendar entry and a task
        // entry.
        if (Include_CalendarEntry.IsEnabled() && !isTask)
        {
            yield return new Frame<CalendarEntryPacket>()
            {
                Original =
                {
                    Status = PacketStatus.Normal,
                    Id = id,
                    Description = TextMember.FromText(Input.Description),
                    Location = location,
                    Date =
                    {
                        From = from.WithTimeZone(TargetTimeZone.Value),
                        Till = till.WithTimeZone(TargetTimeZone.Value)
                    },
                    Created =
                    {
                        By = PolymorphicIds.FromUser(Input.Created_By)
                    }
                }
            }.Create();
        }

        if (Include_CalendarEntryArchivedRelatedMatters.IsEnabled() && !isTask)
        {
            // The matter is found from the pair of client code and matter code, and the link is
            // stored against the matter packet table.
            var relatedToId = GetMatterId(Input.ClientCode, Input.MatterCode);
            string relatedToCollection = MigrationDbContextTables.MatterPacket;

            // The link packet takes the entry's id as its own id and also points to the entry with
            // it, so there is one link per entry.
            yield return new Frame<CalendarEntryRelatedEntityPacket>()
            {
                Original =
                {
                    Status = PacketStatus.Normal,
                    Id = id,
                    CalendarEntry =
                    {
                        Id = id
                    },
                    RelatedTo = PolymorphicIds.From(relatedToId, relatedToCollection)
                }
            }.CreateIfValid();
        }

        if (Include_TaskEntry.IsEnabled() && isTask)
        {
            yield return new Frame<TaskEntryPacket>()
            {
                Original =
                {

                    Status = PacketStatus.Normal,
                    Id = id,
                    Stage = TaskEntryPacketStage.Triaged,
                    Description = TextMember.FromText(Input.Description),
                    Due =
                    {
                        At = Input.Due_At.WithTimeZone(TargetTimeZone.Value)
                    },
                    Created =
                    {
                        By = PolymorphicIds.FromUser(Input.Created_By)
                    }
                }
            }.Create();
        }

        if (Include_TaskEntryRelatedMatter.IsEnabled() && isTask)
        {
            // Task links find the matter from the same client and matter code pair as calendar
            // links.
            var relatedToId = GetMatterId(Input.ClientCode, Input.MatterCode);
            string relatedToCollection = MigrationDbContextTables.MatterPacket;
            yield return new Frame<TaskEntryRelatedEntityPacket>()
            {
                Original =
                {
                    Status = PacketStatus.Normal,
                    Id = id,
                    TaskEntry =
                    {
                        Id = id
                    },
                    RelatedTo = PolymorphicIds.From(relatedToId, relatedToCollection)
                }
            }.CreateIfValid();
        }
    }
}
