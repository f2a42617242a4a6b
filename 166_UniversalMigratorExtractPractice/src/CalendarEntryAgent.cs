/*
 * Converts each cached calendar entry record into up to two packets: the entry itself and a link
 * from the entry to its matter. Each packet is built only when its own include switch is enabled,
 * so either one, both or neither may come out per record. The records are read directly from the
 * entry cache.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.PracticePanther.Agents;
#nullable enable

namespace UniversalMigrator.Extract.PracticePanther.Agents;

class CalendarEntryAgent : Agent<CalendarEntryJson, Include_Any>
{
   public required Include_CalendarEntry Include_CalendarEntry {protected get; init;}
   public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter {protected get; init;}
   public required CalendarEntryCache Cache {protected get; init;}

   protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryJson Input, QueryExtractorInputContext InputContext)
   {
      var id = Input.Id!;
      // An entry without a matter falls back to Id.None. The link packet below goes through
      // CreateIfValid, not Create, so its validation decides whether such a link is emitted.
      var matterId = Input.Matter_Ref?.Id ?? Id.None;

      if (Include_CalendarEntry.IsEnabled())
      {
         var x = new Frame<CalendarEntryPacket>();
         x.Original.Id = Input.Id;
         // The all-day flag selects the packet kind instead of being stored as a separate field.
         x.Original.Kind = CalendarEntryPacketKind.IsAllDay(Input.Is_All_Day);
         x.Original.Subject = Input.Subject.Coalesce();
         x.Original.Description = TextMember.FromText(Input.Notes);
         x.Original.Location = Input.Location.Coalesce();
         x.Original.Date.From = Input.Start_Date_Time.WithOffset();
         x.Original.Date.Till = Input.End_Date_Time.WithOffset();
         x.Source.Content = Serialize(Input);

         yield return x.WithMeta(Input).Create();
      }

      if (Include_CalendarEntryRelatedMatter.IsEnabled())
      {
         var x = new Frame<CalendarEntryRelatedEntityPacket>();
         x.Original.Id = id;
         // The link reuses the entry id both as its own id and as the entry reference, giving one
         // link per entry.
         x.Original.CalendarEntry.Id = id;
         x.Original.RelatedTo = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket);

         yield return x.CreateIfValid();
      }
   }

   /// <summary>
   /// The cache itself is returned as the async item sequence, with no filtering.
   /// </summary>
   protected override IAsyncEnumerable<CalendarEntryJson> GetItemsAsync(CancellationToken Token)
      => Cache;

}
