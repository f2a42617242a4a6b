/*
 * Reads ledger rows, keeps only invoices, and emits up to two frames per row, each gated by its
 * own option. One frame is an ArInvoicePacket with clamped totals. The other is an
 * ArInvoiceRelatedEntityPacket linking the invoice to its matter. Both reuse the ledger id, so the
 * link points back at the invoice packet of the same row. The matter's id is resolved through the
 * matter cache.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3Billing.Caching;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tabs3Billing.Agents;

class InvoiceAgent : Agent<Ledger, Include_Any>
{
  public required Include_ArInvoice               Include_ArInvoice               { protected get; init; }
  public required Include_ArInvoiceRelatedMatter  Include_ArInvoiceRelatedMatter  { protected get; init; }
  public required MatterCache_ByReferenceCode     MatterCache                     { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(Ledger Input,
                                                                     QueryExtractorInputContext InputContext)
  {
    var PacketId = $"{Input.Id}";
    // When the cache has no matter for Matter_Id, FirstOrDefault gives null and the interpolation
    // produces an empty string.
    var MatterId = $"{MatterCache.ByIds[Input.Matter_Id].FirstOrDefault()?.Id}";

    if(Include_ArInvoice.IsEnabled())
    {
      var Total       = Input.Total;
      var Outstanding = Input.Outstanding;

      // The order of these clamps keeps 0 ≤ Outstanding ≤ Total. For example, Total -50 with
      // Outstanding 20 becomes 0 and 0. Total 100 with Outstanding 150 becomes 100 and 100. Total
      // 100 with Outstanding -10 becomes 100 and 0.
      if(Total < 0)
      {
        Total = 0;
      }

      if(Outstanding > Total)
      {
        Outstanding = Total;
      }

      if(Outstanding < 0)
      {
        Outstanding = 0;
      }

      // Due, Created and Updated all take the same local ledger date in the target time zone.
      yield return new Frame<ArInvoicePacket>()
                  .With(x => x.Original.Id                   = PacketId                                                                         )
                  .With(x => x.Original.ReferenceCode        = $"{Input.Display_Number}"                                                        )
                  .With(x => x.Original.Description          = $"Migrated from Tabs 3 Invoice {Input.Display_Number}"                                   )
                  .With(x => x.Original.Due.At               = Input.Date_Local.WithTimeZone(TargetTimeZone.Value) /* No time info in source. */)
                  .With(x => x.Original.Outstanding.Override = Outstanding)
                  .With(x => x.Original.Total.Override       = Total)
                  .With(x => x.Original.Created.At           = Input.Date_Local.WithTimeZone(TargetTimeZone.Value) /* No time info in source. */)
                  .With(x => x.Original.Updated.At           = Input.Date_Local.WithTimeZone(TargetTimeZone.Value) /* No time info in source. */)
                  .Create();
    }

    if(Include_ArInvoiceRelatedMatter.IsEnabled())
    {
      // The link reuses the invoice's id as its own id, giving one matter link per invoice.
      yield return new Frame<ArInvoiceRelatedEntityPacket>()
                  .With(x => x.Original.Id           = PacketId)
                  .With(x => x.Original.ArInvoice.Id = PacketId)
                  .With(x => x.Original.RelatedTo    = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket))
                  .Create();
    }
  }

  /// <summary>
  /// Only ledger rows of kind Invoice reach ConvertItemAsync.
  /// </summary>
  protected override IAsyncEnumerable<Ledger> GetItemsAsync(CancellationToken Token)
    => base.GetItemsAsync(Token).Where(x => x.Kind == LedgerKind.Invoice);
}
