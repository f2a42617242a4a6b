/*
 * Turns each legacy invoice into accounts-receivable packets: an invoice packet carrying its
 * totals, and a link packet tying the invoice to its matter. Each packet is emitted only when its
 * include option is enabled. The outstanding amount is worked out from the payment cache keyed by
 * invoice id. Both packets take the invoice id as their own Id.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeTia.Caching;
using UniversalMigrator.Extract.ValmeTia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeTia.Agents;

internal class InvoiceAgent : Agent<Invoice, Include_Any>
{
  public required Include_ArInvoice Include_ArInvoice { protected get; init; }

  public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

  public required InvoicePaymentCache_ByInvoiceId Payments { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
  {
    var id = Input.Id;

    if (Include_ArInvoice.IsEnabled())
    {
      // Sums Paid_Total over the invoice's cached payments, and the Outstanding override below
      // subtracts that sum from Amount. For example, an Amount of 500 with payments of 200 and 100
      // gives an Outstanding of 200.
      var outstandingPayments = Payments.ByIds[Input.Id].Select(x => x.Paid_Total).Sum();

      yield return new Frame<ArInvoicePacket>
      {
        Original = new()
        {
          Id = id,
          ReferenceCode = Input.ReferenceCode,
          Description = Input.Description,
          Issued = { At = Input.DateIssued },
          Outstanding = { Override = Input.Amount - outstandingPayments },
          Total = { Override = Input.Amount }
        }
      }
      .Create();
    }

    if (Include_ArInvoiceRelatedMatter.IsEnabled())
    {
      yield return new Frame<ArInvoiceRelatedEntityPacket>
      {
        Original = new()
        {
          Id = id,
          ArInvoice = { Id = Input.Id },
          RelatedTo = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket)
        }
      }
      .Create();
    }
  }
}
