/*
 * Converts one legacy calendar entry into migration packets, using IsTask to pick one of two
 * branches. A calendar item yields a calendar entry packet and a link to its matter, while a task
 * yields a task entry packet and a link to its matter. Each packet is emitted only when its own
 * include switch is enabled. Every packet of one input shares the same id, so a link's entry id
 * points at the entry emitted alongside it.
 */
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.PerfectLaw.Agents;
class CalendarEntryAgent : Agent<CalendarEntry, Include_Any>
{
   public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
   public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
   public required Include_TaskEntry Include_TaskEntry { protected get; init; }
   public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
   public required LocationCache Locations { protected get; init; }
   protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntry Input, QueryExtractorInputContext InputContext)
   {
      // Legacy entries without an id get a fresh one here, once per input, so the entry and its
      // link still agree on the same id.
      var id = Input.Id ?? Frame.NewId();
      var from = Input.Date_From;
      var till = Input.Date_Till;
      var is_task = Input.IsTask;
      var location = Input.LocationCode;
      // When the code is not found in the location cache, the raw location code is kept as the
      // location text.
      if (Locations.ById.TryGetValue(Input.LocationCode) is { } found) location = found.Description;
      // The !is_task and is_task tests split the four blocks into two exclusive pairs, so one
      // input yields at most two frames.
      if (Include_CalendarEntry.IsEnabled() && !is_task)
      {
         yield return new Frame<CalendarEntryPacket>()
         {
            Original = new CalendarEntryPacket
            {
               Id = id,
               Description = TextMember.FromText(Input.Description),
               Location = location,
               Date =
               {
                  From = from.WithTimeZone(TargetTimeZone.Value),
                  Till = till.WithTimeZone(TargetTimeZone.Value),
               },
               Created =
               {
                  By = PolymorphicIds.FromUser(Input.Created_By),
               },
            },
         }.Create();
      }
      if (Include_CalendarEntryRelatedMatter.IsEnabled() && !is_task)
      {
         // The matter id comes from the client and matter code pair, and the link is emitted
         // through CreateIfValid rather than Create.
         var relatedTo = GetMatterId(Input.ClientCode, Input.MatterCode);
         var entity = MigrationDbContextTables.MatterPacket;
         yield return new Frame<CalendarEntryRelatedEntityPacket>()
         {
            Original = new CalendarEntryRelatedEntityPacket
            {
               Id = id,
               CalendarEntry =
               {
                  Id = id,
               },
               RelatedTo = PolymorphicIds.From(relatedTo, entity),
            },
         }.CreateIfValid();
      }
      if (Include_TaskEntry.IsEnabled() && is_task)
      {
         // A task carries only a due time, converted to the target time zone, and always starts in
         // the AwaitingCompletion stage; the From and Till dates are not used here.
         yield return new Frame<TaskEntryPacket>()
         {
            Original = new TaskEntryPacket
            {
               Id = id,
               Stage = TaskEntryPacketStage.AwaitingCompletion,
               Description = TextMember.FromText(Input.Description),
               Due =
               {
                  At = Input.Due_At.WithTimeZone(TargetTimeZone.Value),
               },
               Created =
               {
                  By = PolymorphicIds.FromUser(Input.Created_By),
               },
            },
         }.Create();
      }
      if (Include_TaskEntryRelatedMatter.IsEnabled() && is_task)
      {
         var relatedTo = GetMatterId(Input.ClientCode, Input.MatterCode);
         var entity = MigrationDbContextTables.MatterPacket;
         yield return new Frame<TaskEntryRelatedEntityPacket>()
         {
            Original = new TaskEntryRelatedEntityPacket
            {
               Id = id,
               TaskEntry =
               {
                  Id = id,
               },
               RelatedTo = PolymorphicIds.From(relatedTo, entity),
            },
         }.CreateIfValid();
      }
   }
}
