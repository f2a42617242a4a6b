/*
 * Turns each group of legacy calendar entries into migration packets: one calendar entry packet,
 * optional link packets to the related contact and matter, and one participant packet per distinct
 * staff user. Groups are read from the deduplicated cache's ByIds collection. ConvertItemAsync
 * yields frames lazily, and each packet kind is gated by its own include switch. Entry fields come
 * from a single representative record, while participants are collected across every record in the
 * group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

#nullable enable

namespace UniversalMigrator.Extract.TimeMatters.Agents;

internal class CalendarEntryAgent : Agent<IGrouping<CalendarEntry, CalendarEntry>, Include_Any>
{
  // main
  public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }

  // related
  public required Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { protected get; init; }
  public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }

  // participating
  public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

  // cache
  public required CalendarEntryDeduplicatedCache Cache { protected get; init; }  

  protected override async IAsyncEnumerable<object?> ConvertItemAsync(IGrouping<CalendarEntry, CalendarEntry> Group, QueryExtractorInputContext InputContext)
  {
    // Sorts ascending by Id, so the representative record is the one with the smallest Id.
    var ordered_by_latest_created_at = Group
      .OrderBy(x => x.Id)
      .ToList();

    var first = ordered_by_latest_created_at.First();
    // A null Id falls back to the empty Guid string, which then keys every packet below.
    var id = first.Id ?? Guid.Empty.ToString();

    if (Include_CalendarEntry.IsEnabled())
    {
      // Till adds Duration to the local start before the zone conversion, so a 09:00 start with 90
      // minutes ends at 10:30 local.
      yield return new Frame<CalendarEntryPacket>()
      {
        Original =
        {
          Id = id,
          Subject = first.Description,
          Description = TextMember.FromText(first.Memo),
          Date =
          {
            From = first.Date_Local.WithTimeZone(TargetTimeZone.Value),
            Till = (first.Date_Local + first.Duration).WithTimeZone(TargetTimeZone.Value),
          },
          IsPrivate = first.IsPrivate,
          Created =
          {
            At = first.Created_At_Local.WithTimeZone(TargetTimeZone.Value),
            By = PolymorphicIds.FromUser(Initials_to_Id(first.Primary_Staff_Initials)),
          },
          Updated =
          {
            At = first.Updated_At_Local.WithTimeZone(TargetTimeZone.Value),
          },
        },
      }.Create();
    }

    // A missing contact or matter id becomes the empty Guid string.
    var defs = new (bool Enabled, string RelatedId, string EntityType)[]
    {
      (
        Include_CalendarEntryRelatedContact.IsEnabled(),
        first.ContactId ?? Guid.Empty.ToString(),
        MigrationDbContextTables.ContactPacket
      ),
      (
        Include_CalendarEntryRelatedMatter.IsEnabled(),
        first.MatterId ?? Guid.Empty.ToString(),
        MigrationDbContextTables.MatterPacket
      ),
    };

    foreach (var (Enabled, RelatedId, EntityType) in defs)
    {
      if (!Enabled)
      {
        continue;
      }

      // CreateIfValid, not Create, so the frame's own validity check decides whether a link is
      // emitted.
      yield return new Frame<CalendarEntryRelatedEntityPacket>()
      {
        Original =
        {
          Id = Frame.AggregateId([id, EntityType]),
          CalendarEntry = { Id = id },
          RelatedTo = PolymorphicIds.From(RelatedId, EntityType),
        },
      }.CreateIfValid();
    }

    if (Include_CalendarEntryParticipatingUser.IsEnabled())
    {
      var participants = new LinkedList<string>();

      // Assisting initials from all records in the group are mapped to user ids, followed by each
      // record's primary initials.
      participants.Add(Group.SelectMany(x => x.Assisting_Staff_Initials, (x, y) => Initials_to_Id(y)));
      participants.Add(Group.Select(x => Initials_to_Id(x.Primary_Staff_Initials)));

      // Blank ids are dropped and duplicates merged case-insensitively, so "ab" and "AB" yield one
      // participant.
      var distinct_participants = participants
        .WhereIsNotBlank()
        .ToHashSet(StringComparer.InvariantCultureIgnoreCase);

      // Each participant's position in the set becomes part of its packet id.
      foreach (var (Index, Add) in distinct_participants.WithIndexes())
      {
        yield return new Frame<CalendarEntryParticipatingEntityPacket>()
        {
          Original =
          {
            Id = Frame.AggregateId([id, $"{Index}"]),
            CalendarEntry = { Id = id },
            Participant =
            {
              Type = MigrationDbContextTables.UserPacket,
              Id = Add,
            },
          },
        }.CreateIfValid();
      }
    }
  }

  protected override IAsyncEnumerable<IGrouping<CalendarEntry, CalendarEntry>> GetItemsAsync(CancellationToken Token)
  {
    return Cache.ByIds.ToAsyncEnumerable();
  }
}
