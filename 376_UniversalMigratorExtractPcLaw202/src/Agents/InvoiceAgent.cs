/*
 * Converts each legacy invoice into an accounts-receivable invoice packet and a packet linking
 * that invoice to its matter, each gated by its own include toggle. The outstanding balance is
 * worked out from the invoice total and the invoice's payments in a payment cache keyed by invoice
 * id. Due and created times both come from the invoice date in the target time zone.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PcLaw2021.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Reading;

namespace UniversalMigrator.Extract.PcLaw2021.Agents;

class InvoiceAgent : Agent<Invoice, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

    public required InvoicePaymentCacheByInvoiceId InvoicePayments { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
    {
        var (Id, MatterId) = ($"{Input.Id}", $"{Input.MatterId}");

        if (Include_ArInvoice.IsEnabled(false))
        {
            // Outstanding is the total minus the sum of all cached payment amounts, for example
            // 100.00 - (60.00 + 39.995) = 0.005.
            var Outstanding = Input.Total - InvoicePayments.ByIds[Input.Id].Select(x => x.Amount).Sum();
            // Residues within ±0.01 inclusive are treated as fully paid, so 0.005 becomes 0, while
            // 0.02 or -0.02 is kept as an open or overpaid balance.
            if (Outstanding is >= -0.01m and <= 0.01m) Outstanding = 0;
            var Result = new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Status = GetPacketStatus(Input.Status),
                    Id = Id,
                    DisplayOrder = Input.Display_Number,
                    ReferenceCode = $"{Input.Display_Number}",
                    Description = $"Invoice #{Input.Display_Number}",
                    Due =
                    {
                        At = DateTimeExtensions.WithTimeZone(Input.Date, TargetTimeZone.Value),
                    },
                    Outstanding =
                    {
                        Override = Outstanding,
                    },
                    Total =
                    {
                        Override = Input.Total,
                    },
                    Created =
                    {
                        At = DateTimeExtensions.WithTimeZone(Input.Date, TargetTimeZone.Value),
                    },
                },
            };

            yield return Result.Create();
        }

        // The link packet reuses the invoice id as its own key and points to the matter by
        // MatterId in the MatterPacket table.
        if (Include_ArInvoiceRelatedMatter.IsEnabled(false))
        {
            var Result = new Frame<ArInvoiceRelatedEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    ArInvoice = { Id = Id, },
                    RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                },
            };

            yield return Result.Create();
        }
    }
}
