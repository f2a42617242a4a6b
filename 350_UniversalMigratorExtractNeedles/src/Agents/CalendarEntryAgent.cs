/*
 * Turns grouped legacy calendar rows into migration frames: the calendar entry itself, links to
 * its contact and matter, and one participant link per distinct staff member in the group.
 * GetItemsAsync supplies the groups from the deduplicated cache, and ConvertItemAsync yields
 * frames lazily, each kind gated by its own include flag. Every frame for a group is keyed from
 * the id generated from the group's first row, so relation frames point at the entry frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Needles.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Needles.Agents;

/// <summary>
/// A group may hold several rows for one entry; shared fields come from the first row, while the
/// rows' differing Staff_Id values become participants.
/// </summary>
internal class CalendarEntryAgent
: Agent<IGrouping<CalendarEntry, CalendarEntry>, Include_Any>
{
    /// <summary>
    /// Each include flag is tested with FlagOptions.IsEnabled and switches one kind of output off
    /// on its own; required init forces all of them to be set when the agent is built.
    /// </summary>
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    public required CalendarEntryDeduplicatedCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(IGrouping<CalendarEntry, CalendarEntry> GroupedInput, QueryExtractorInputContext InputContext)
    {
        // There are several sequences that each need the *same* datapoint from the input
        // which is why the Entry itself is lifted out of the loop to avoid successive calls
        // of Enumerable.First that each do the same thing anyway.
        CalendarEntry Entry = GroupedInput.First();

        // Computed once so the entry frame and every relation frame carry the same entry id;
        // relation ids are built from it too.
        string? GeneratedId
            = GetCalendarEntryId(Entry.Id);

        if (FlagOptions.IsEnabled(Include_CalendarEntry))
        {
            // Null text fields from the source become empty strings, and every local timestamp is
            // tagged with TargetTimeZone.Value before it is stored.
            Frame<CalendarEntryPacket> Calendar = new()
            {
                Original =
                {
                    Id = GeneratedId,
                    Subject = Entry.Case_Title
                        ?? string.Empty,
                    Description = TextMember.FromText(Entry.Short_Notes
                        ?? string.Empty),
                    Location = Entry.Location
                        ?? string.Empty,
                    Date =
                    {
                        From = Entry.Date_From_Local
                            .WithTimeZone(TargetTimeZone.Value),
                        Till = Entry.Date_Till_Local
                            .WithTimeZone(TargetTimeZone.Value),
                    },
                    Created =
                    {
                        At = Entry.Created_At_Local
                            .WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(Entry.Staff_Created
                            ?? string.Empty),
                    },
                    Updated =
                    {
                        At = Entry.Updated_At_Local
                            .WithTimeZone(TargetTimeZone.Value),
                    },
                },
            };

            // The entry frame is yielded before any relation frames for the same group.
            yield return Calendar.Create();
        }

        (bool IsEnabled, string TargetId, string TargetType)[] RelatedInformation =
        [
            (FlagOptions.IsEnabled(Include_CalendarEntryRelatedContact), GetContactId(Entry.PartyContactId),
                    MigrationDbContextTables.ContactPacket),
            (FlagOptions.IsEnabled(Include_CalendarEntryRelatedMatter), $"{Entry.MatterId}",
                    MigrationDbContextTables.MatterPacket),
        ];

        // Disabled relations are skipped, so only the enabled ones among the contact and matter
        // links produce a frame.
        foreach ((bool IsEnabled, string RelatedId, string RelatedType) in RelatedInformation)
        {
            if (!IsEnabled)
            {
                continue;
            }

            // The id joins the entry id with the related type, so each entry gets at most one
            // contact link and one matter link; the nullable CreateIfValid result is yielded as
            // is.
            Frame<CalendarEntryRelatedEntityPacket>? EntityRelation = new Frame<CalendarEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(GeneratedId, RelatedType),
                    CalendarEntry =
                    {
                        Id = GeneratedId,
                    },
                    RelatedTo = PolymorphicIds.From(RelatedId, RelatedType),
                },
            }.CreateIfValid();

            yield return EntityRelation;
        }

        if (FlagOptions.IsEnabled(Include_CalendarEntryParticipatingUser))
        {
            // Distinct collapses repeated staff ids, so rows with staff A, B, A yield two
            // participant frames, not three.
            List<string> ParticipatorIds = GroupedInput
                .Select(x => x.Staff_Id)
                .Distinct()
                .ToList();

            foreach (string ParticipatorId in ParticipatorIds)
            {
                // The id joins the entry id with the staff id, keeping one participant frame per
                // staff member per entry.
                Frame<CalendarEntryParticipatingEntityPacket>? ParticipantRelation = new Frame<CalendarEntryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(GeneratedId, ParticipatorId),
                        CalendarEntry =
                        {
                            Id = GeneratedId,
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = ParticipatorId,
                        },
                    },
                }.CreateIfValid();

                yield return ParticipantRelation;
            }
        }
    }

    protected override IAsyncEnumerable<IGrouping<CalendarEntry, CalendarEntry>> GetItemsAsync(CancellationToken Token)
    {
        // The cache's ByIds groups are wrapped as an async sequence; the token is not consulted
        // here.
        return Cache.ByIds.ToAsyncEnumerable();
    }
}
