/*
 * Turns each cached calendar entry into migration frames: the entry itself, an error record when
 * its owner calendar's creator cannot be found, links to its category and matter, and one
 * participation record for each contact or user attendee. GetItemsAsync supplies the entries and
 * ConvertItemAsync converts each one. Both work only when the calendar and calendar entry
 * synchronizers have API clients. Without them, items come from the base agent and conversion
 * yields nothing. The calendars cache is read once per entry and passed to both converters, which
 * use it to map a calendar id to the user who created it.
 */
namespace UniversalMigrator.Extract.Clio.Agents;

using Common.Clio.Agents;
using CYNOVIA.Clio.Entities.Json;
using System.Collections.Immutable;
using Storage;
using UniversalMigrator.Agents;
using CYNOVIA.Clio.Caching;

class CalendarEntryAgent
  : Agent<CalendarEntryJson, Include_Any>
  {
  public required CalendarEntrySynchronizer   CalendarEntries                   { protected get; init; }
  public required CalendarSynchronizer         Calendars                        { protected get; init; }
  public required Include_CalendarEntry                 Include_CalendarEntry                 { protected get; init; }
  public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
  public required Include_CalendarEntryRelatedMatter    Include_CalendarEntryRelatedMatter    { protected get; init; }
  public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
  public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

  /// <summary>
  /// Frames come out in a fixed order: all of ConvertCalendarEntry's output first, then the
  /// participants. Both sequences are lazy, so each frame is built only when the caller pulls it.
  /// </summary>
  protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
    {
    // A missing id becomes Constants.Empty rather than null, so every frame built below gets the
    // same non-null id string.
    var Original_CalendarEntryId = Input.Id ?? Constants.Empty;
    // Without both API clients no frames are produced for the entry, which matches the check in
    // GetItemsAsync.
    if(this.Calendars.ApiClient is not null &&
       this.CalendarEntries.ApiClient is not null)
      {
      // The calendars map, keyed by calendar id, is fetched once here and shared by both
      // converters.
      var Calendars = await this.Calendars.ApiClient.Calendars.Cache.WhereJsonAsync().DefaultAwait();
      foreach(var Converted in new IEnumerable<Frame>[]
        {
        this.ConvertCalendarEntry(Original_CalendarEntryId, Input, Calendars),
        this.ConvertParticipants(Original_CalendarEntryId, Input, Calendars, Input.Attendees)
        })
        {
        foreach(var Frame in Converted)
          yield return Frame;
        }
      }
    yield break;
    }

  IEnumerable<Frame>         ConvertCalendarEntry(string Original_CalendarEntryId, CalendarEntryJson Input, ImmutableDictionary<long, CalendarJson> Calendars)
    {
    if(Include_CalendarEntry.IsEnabled())
      {
      // Looks up the owner calendar and takes its creator's id. A missing link anywhere along the
      // way interpolates to an empty string.
      var Original_Creator_CalendarEntryId = $"{Calendars.TryGetValue(Input.Calendar_Owner?.Id)?.Creator?.Id }";
      var Status                           = PacketStatus.Active;
      var Comment                          = (string)FrameComments.Default;
      var Source_View_Url                  = GetViewUrl(Input);
      // A blank creator counts as a failure only when the entry names an owner calendar. An entry
      // without Calendar_Owner stays Active with an empty creator id.
      if(Original_Creator_CalendarEntryId.IsBlank() &&
         Input.Calendar_Owner is not null)
        {
        Status                              = PacketStatus.Deleted;
        Comment                             = FrameComments.Warning($"Could not find creator of calendar with id '{Input.Calendar_Owner?.Id}' and therefore the calendar entry packet was Excluded from the specified extraction's output: {Source_View_Url}");
        }
      // The error record comes before the entry it points at, and only when a warning was set,
      // that is when the comment is no longer the default.
      if(Comment != FrameComments.Default)
        yield return new Frame<ErrorPacket>
          {
          Original = 
            {
            Id                  = Frame.RandomId(),
            Kind                = Constants.FailedConversionPacketKind,
            Subject             = Comment,
            Parent              = PolymorphicIds.From(Original_CalendarEntryId, MigrationDbContextTables.CalendarEntryPacket)
            },
          Source =
            {
            View_Url            = Source_View_Url
            } 
          }.Create();
      // The entry frame is emitted even when marked Deleted. It carries the warning as its
      // comment, so the exclusion is recorded next to the data.
      yield return new Frame<CalendarEntryPacket>
        {
        Comment               = Comment,
        Original = 
          {
          Status              = Status,
          Id                  = Original_CalendarEntryId,
          Kind                = CalendarEntryPacketKind.IsAllDay(Input.All_Day),
          Subject             = Input.Summary ?? Constants.Empty,
          Description         = TextMember.FromText(Input.Description ?? Constants.Empty),
          Location            = Input.Location ?? Constants.Empty,
          Date =
            {
            From              = Input.Start_At,
            Till              = Input.End_At
            },
          Created             = 
            {
            By                = PolymorphicIds.FromUser(Original_Creator_CalendarEntryId)
            }
          },
        Source = 
          {
          Content = Serialize(Input),
          View_Url = GetViewUrl(Input)
          }
        }.WithMeta(Input).Create();
      }

    // The category link reuses the entry id as its own id and goes through CreateIfValid rather
    // than Create. An entry with no event type gives an empty category id.
    if(Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled())
      yield return
        new Frame<CalendarEntryCategoryParticipatingEntityPacket>
          {
          Original =
            {
            Id                             = Original_CalendarEntryId,
            CalendarEntryCategory =
              {
              Id                           = $"{Input.Calendar_Entry_Event_Type?.Id}"
              },
            Participant =
              {
              Type                         = MigrationDbContextTables.CalendarEntryPacket,
              Id                           = Original_CalendarEntryId
              }
            }
          }.CreateIfValid();

    // The matter link follows the same pattern: an entry without Matter gives an empty related id,
    // and the frame goes through CreateIfValid.
    if(Include_CalendarEntryRelatedMatter.IsEnabled())
      yield return
        new Frame<CalendarEntryRelatedEntityPacket>
          {
          Original =
            {
            Id                             = Original_CalendarEntryId,
            CalendarEntry =
              {
              Id                           = Original_CalendarEntryId
              },
            RelatedTo                      = PolymorphicIds.From($"{Input.Matter?.Id}", MigrationDbContextTables.MatterPacket)
            }
          }.CreateIfValid();
    }

  /// <summary>
  /// Collects attendees as contacts and as users. Calendar attendees stand for the users who
  /// created those calendars, so they are translated through the calendars map.
  /// </summary>
  IEnumerable<Frame> ConvertParticipants(string Original_CalendarEntryId, CalendarEntryJson Input, ImmutableDictionary<long, CalendarJson> Calendars, IEnumerable<CalendarAttendeeJson> Participants)
    {
    // Contact attendee ids, with duplicates removed. A null attendee list gives an empty set.
    var X =
      Participants
        .EmptyIfNull()
        .Where(x => x.Type == CalendarAttendeeType.Contact)
        .Select(x => x.Id)
        .ToHashSet();

    // Calendar attendee ids, with duplicates removed in the same way.
    var Y =
      Participants
        .EmptyIfNull()
        .Where(x => x.Type == CalendarAttendeeType.Calendar)
        .Select(x => x.Id)
        .ToHashSet();

    // An owner calendar with an id counts as attending too. The set absorbs it if it was already
    // listed.
    if(Input.Calendar_Owner?.Id is long _CalendarOwner_UserId)
      Y.Add(_CalendarOwner_UserId);

    // Calendars missing from the map or without a creator are skipped, and calendars sharing a
    // creator give one user. For example, attendees 7 and 9 both created by user 42, plus owner 7,
    // yield just {42}.
    var NewUserIds = Y.Select(x => Calendars.TryGetValue(x)?.Creator?.Id).WhereIsNotNull().ToHashSet();

    // Pairs each id list with its switch and target table, so the one loop below writes both kinds
    // of participant.
    var MappedImplicitParticipantIds =
      new[]
        {
        (Enabled: Include_CalendarEntryParticipatingContact.IsEnabled(), ParticipantIds: X.Select(x => $"{x}").ToList(), ParticipantType: MigrationDbContextTables.ContactPacket),  
        (Enabled: Include_CalendarEntryParticipatingUser   .IsEnabled(), ParticipantIds: NewUserIds.Select(x => $"{x}").ToList(), ParticipantType: MigrationDbContextTables.UserPacket)
        };

    // Each participation id is built from the entry id, the table and the participant id. A
    // contact and a user with the same numeric id therefore still get distinct records.
    foreach(var (Enabled, ParticipantIds, ParticipantType) in MappedImplicitParticipantIds)
      if(Enabled)
        foreach(var ParticipantId in ParticipantIds)
          yield return new Frame<CalendarEntryParticipatingEntityPacket>
            {
            Original =
              {
              Id                               = Frame.AggregateId(Original_CalendarEntryId, ParticipantType, ParticipantId),
              CalendarEntry =
                {
                Id                             = Original_CalendarEntryId
                },
              Participant =
                {
                Type                           = ParticipantType,
                Id                             = ParticipantId
                }
              }
            }.Create();
    }

  /// <summary>
  /// Entries come from the calendar entries cache only when both synchronizers have clients.
  /// Otherwise the base agent's source is used.
  /// </summary>
  protected override IAsyncEnumerable<CalendarEntryJson> GetItemsAsync(CancellationToken Token) => 
    this.Calendars.ApiClient is not null && 
    this.CalendarEntries.ApiClient is { } ApiClient 
      ? ApiClient.CalendarEntries.Cache.WhereEnumerableAsync()
      : base.GetItemsAsync(Token);
  }
