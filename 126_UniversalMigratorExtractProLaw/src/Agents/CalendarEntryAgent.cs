/*
 * Turns legacy docket records that are appointments into calendar entry frames, plus frames
 * linking each entry to related matters and to participating users. GetItemsAsync narrows the
 * inherited item stream, and ConvertItemAsync builds one aggregate id per docket and hands it to
 * both converters, so every child frame points back at the same entry. Each kind of output is
 * produced only when its Include toggle is enabled. The attendee and docket-matter lookups must be
 * supplied through the required init properties.
 */
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;
internal class CalendarEntryAgent : Agent<Docket, Include_Any>
{
   public required DocketAttendeesByAttendeeGroup AttendeesByGroup { protected get; init; }
   public required DocketMattersByDocket DocketMattersByDocket { protected get; init; }
   public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
   public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
   public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

   protected override IAsyncEnumerable<Docket> GetItemsAsync(CancellationToken Token)
   {
      return base.GetItemsAsync(Token)
         .Where(x => x.Type == DocketType.Docket)
         .Where(x => x.ComputeDocketGroupwareType() == DocketGoupwareType.Appointment);
   }

   protected override async IAsyncEnumerable<object> ConvertItemAsync(Docket Input, QueryExtractorInputContext InputContext)
   {
      // This id is the entry's own Id and also the CalendarEntry.Id in related and participant
      // frames, which is what links them.
      var Original_CalendarEntryId = Frame.AggregateId(Input.Id);
      foreach (var Out in ConvertCalendarEntry(Original_CalendarEntryId: Original_CalendarEntryId, Input))
         yield return Out;

      // Attendees are found through the docket's attendee group id, not through the docket id.
      var Attendees = AttendeesByGroup.ByIds[Input.AttendeeGroupId];
      foreach (var Out in ConvertParticipants(Original_CalendarEntryId, Attendees))
         yield return Out;
   }

   IEnumerable<Frame> ConvertCalendarEntry(string Original_CalendarEntryId, Docket Input)
   {
      var IsAllDay = false;
      var Date_From = Input.Date_From;
      var Date_Till = Input.Date_Till;
      { // Sometimes the end date is before the start date
         // A swap turns From 10:00, Till 09:00 into From 09:00, Till 10:00; when either side is
         // null the lifted comparison is false and nothing is swapped.
         if (Date_Till < Date_From)
            (Date_From, Date_Till) = (Date_Till, Date_From);
         // Treat as all-day event when start is midnight (date-only from legacy times datatype) and no end
         if (Date_From is { TimeOfDay: { Ticks: 0 } } && Date_Till is null)
            IsAllDay = true;
      }
      // When no zone is returned, the dates are kept exactly as stored.
      var TimeZone = TimeZoneConverter.Convert(Input.TimeZone2);
      if (TimeZone is not null)
      {
         // Taking .DateTime drops the stored offset, so the value is read as wall-clock time in
         // the converted zone.
         if (Date_From is { } valueFrom)
            Date_From = TimeZoneInfo.ConvertTimeToUtc(valueFrom.DateTime, TimeZone);
         if (Date_Till is { } valueTill)
            Date_Till = TimeZoneInfo.ConvertTimeToUtc(valueTill.DateTime, TimeZone);
      }
      {
         // An all-day entry gets an end exactly one day after its start, now in UTC.
         if (IsAllDay && Date_Till is null && Date_From is not null)
            Date_Till = Date_From.Value.AddDays(1);
      }

      #region Entries
      if (Include_CalendarEntry.IsEnabled())
      {
         var Item = new Frame<CalendarEntryPacket>()
         {
            Original =
            {
               Id = Original_CalendarEntryId,
               Kind = CalendarEntryPacketKind.IsAllDay(IsAllDay),
               Subject = Input.Subject,
               Description = TextMember.FromText(Input.Description),
               Location = Input.Location,

               Date = { From = Date_From, Till = Date_Till },
            },
         };

         yield return Item.Create();
      }
      #endregion

      #region Related
      if (Include_CalendarEntryRelatedMatter.IsEnabled())
      {
         foreach (var RelatedMatter in DocketMattersByDocket.ByIds[Input.Id])
         {
            // A related row without a matter id stops the conversion with an exception.
            var RelatedMatterId = RelatedMatter.MatterId ?? throw new Exception();
            var MatterArtifactType = Storage.MigrationDbContextTables.MatterPacket;

            var Item = new Frame<CalendarEntryRelatedEntityPacket>()
            {
               Original =
               {
                  Id = RelatedMatter.Id,
                  CalendarEntry = { Id = Original_CalendarEntryId },
                  RelatedTo = PolymorphicIds.From(RelatedMatterId, MatterArtifactType),
               },
            };

            yield return Item.CreateIfValid(); // Valid is always checked for in case of some fields being optional
         }
      }
      #endregion #Matter
   }


   IEnumerable<Frame> ConvertParticipants(string Original_CalendarEntryId, IEnumerable<DocketAttendee> Attendees)
   {
      #region Participants
      if (Include_CalendarEntryParticipatingUser.IsEnabled())
      {
         // Blank user ids are skipped, and Distinct ensures one frame per user, so the ids built
         // from entry id plus user id never repeat.
         var UserIds = Attendees
            .Where(x => x.UserId.IsNotBlank())
            .Select(x => x.UserId!)
            .Distinct();

         foreach (var UserId in UserIds)
         {
            var Item = new Frame<CalendarEntryParticipatingEntityPacket>()
            {
               Original =
               {
                  Id = Frame.AggregateId(Original_CalendarEntryId, UserId),
                  CalendarEntry = { Id = Original_CalendarEntryId },
                  Participant =
                  {
                     Type = Storage.MigrationDbContextTables.UserPacket,
                     Id = UserId,
                  },
               }
            };

            yield return Item.CreateIfValid();
         }
      }
      #endregion
   }
}
