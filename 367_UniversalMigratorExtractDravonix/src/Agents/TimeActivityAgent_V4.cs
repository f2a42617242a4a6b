/*
 * Maps each time activity row to a single time activity packet when its include flag is on. The
 * user and matter references are resolved through display-number caches. Each of the two reference
 * lists the cached packet id first and a value built from display numbers second, and the first
 * non-blank entry is used. The matter is attached as a polymorphic parent, and the invoice id is
 * copied as given.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dravonix.Caching;
using UniversalMigrator.Extract.Dravonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dravonix.Agents;

#region agent

internal class TimeActivityAgent_V4 : Agent<TimeActivity_V4, Include_Any>
{
   public required Include_TimeActivity Include_TimeActivity { protected get; init; }
   public required UserByDisplayNumberCache Users { protected get; init; }
   public required MatterByDisplayNumberCache Matters { protected get; init; }

   protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivity_V4 Input, QueryExtractorInputContext InputContext)
   {
      string TimeActivityId = $"{Input.Id}";

      // TimeActivity packet
      if (FlagOptions.IsEnabled(Include_TimeActivity))
      {
         // If the cache has no user for this display number, the raw display number is used as the
         // user id instead.
         string UserPacketId = new[]
         {
            $"{Users.ByIds[Input.UserDisplayNumber].FirstOrDefault()?.Id}",
            Input.UserDisplayNumber,
         }.WhereIsNotBlank().Coalesce();

         // Matters are keyed by the client and matter display number pair; with no match, the id
         // is built from those two numbers by MatterPacket.Create_DisplayNumber.
         string MatterPacketId = new[]
         {
            $"{Matters.ByIds[(Input.ClientDisplayNumber, Input.MatterDisplayNumber)].FirstOrDefault()?.Id}",
            MatterPacket.Create_DisplayNumber([Input.ClientDisplayNumber, Input.MatterDisplayNumber]),
         }.WhereIsNotBlank().Coalesce();

         Frame<TimeActivityPacket> TimeActivityPacket = new()
         {
            Original =
            {
               Id = TimeActivityId,
               Description = Input.Description,
               Date = Input.Date,
               Duration = Input.Bill_Duration,
               HourlyRate = Input.Rate,
               Total = { Override = Input.Bill_Total },
               Parent = PolymorphicIds.From(MatterPacketId, MigrationDbContextTables.MatterPacket),
               ArInvoice = { Id = $"{Input.InvoiceId}" },
               User = { Id = UserPacketId },
            }
         };

         yield return TimeActivityPacket.CreateIfValid();
      }
   }
}

#endregion
