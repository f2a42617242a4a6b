/*
 * Turns each cached invoice into up to two packets: an AR invoice packet with status, description,
 * due date and amounts, and a packet linking the invoice to its matter. Each packet kind is
 * emitted only when its include switch is enabled. The outstanding amount is derived from the
 * invoice payment cache, so payments must already be loaded when conversion runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents;

internal class InvoiceAgent : Agent<Invoice, Include_Any>


{
	
	
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
    public required InvoiceCache Cache { protected get; init; }
    public required InvoicePaymentCache InvoicePayments { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
	{
        var key = $"{Input.Id}";
        var matterKey = $"{Input.MatterId}";
        var matterValue = MigrationDbContextTables.MatterPacket;
        if (Include_ArInvoice.IsEnabled())
        {
            // Draft invoices become inactive packets and all others become active ones.
            var status = Input.IsDraft ? PacketStatus.Normal_Inactive : PacketStatus.Normal_Active;
            // Blank description parts are dropped before the rest are joined line by line, so an
            // invoice with only one filled part gets just that text.
            var description = new string?[] { Input.Description1, Input.Description2 }.WhereIsNotBlank().JoinLine();
            var total = Input.Amount;
            // Paid is the time plus expense amount of every payment for this invoice: a total of
            // 500 with payments of 100+50 and 200+0 leaves 150 outstanding.
            var paid = InvoicePayments.ByInvoiceId[Input.Id].Select(x => x.Amount_Time + x.Amount_Expenses).Sum();
            var outstanding = total - paid;
            var output = new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Status = status,
                    Id = key,
                    ReferenceCode = Input.DisplayNumber,
                    Description = description,
                    Due = { At = Input.Due_At },
                    Outstanding = { Override = outstanding },
                    Total = { Override = total }
                }
                
            }.WithMeta(TargetTimeZone, Input).Create();
            yield return output;
        }
        if (Include_ArInvoiceRelatedMatter.IsEnabled())
        {
            var output = new Frame<ArInvoiceRelatedEntityPacket>
            {
                Original =
                {
                    Id = key,
                    ArInvoice = { Id = key },
                    RelatedTo = PolymorphicIds.From(matterKey, matterValue)
                }
            }.CreateIfValid();
            yield return output;
        }
    }

    protected override IAsyncEnumerable<Invoice> GetItemsAsync(CancellationToken Token) => Cache;
}
