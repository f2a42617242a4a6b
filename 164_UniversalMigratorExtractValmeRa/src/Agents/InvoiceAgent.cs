/*
 * Builds receivable invoice packets from cached legacy invoice rows that are grouped by a (matter
 * id, bill number) key. GetItemsAsync supplies the keys, and ConvertItemAsync looks up each key's
 * rows, drops reversed ones and orders the rest by creation time. The earliest row supplies the
 * matter, the reference code, the issue date and the creation details. The latest row supplies the
 * update time. Amounts are summed across the whole group. A second packet links the invoice to its
 * matter, and each packet is emitted only when its include switch is enabled.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

internal class InvoiceAgent : Agent<(long? MatterId, string BillNumber), Include_Any>
{
    required public Include_ArInvoice Include_ArInvoice { protected get; init; }
    required public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
    required public InvoiceCache_ByMatterIdByBillNumber InvoiceCache_ByMatterIdByBillNumber { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        (long? MatterId, string BillNumber) InvoiceId,
        QueryExtractorInputContext InputContext)
    {
        string PcmId = GetInvoiceId(InvoiceId);

        // Every key comes from this same dictionary in GetItemsAsync, so the lookup matches an
        // existing group. Ordering by Created_At makes First the oldest row and Last the newest.
        List<Invoice> InvoiceIdGroup = InvoiceCache_ByMatterIdByBillNumber.ByIds[InvoiceId]
            .Where(x => !x.IsReversed)
            .OrderBy(x => x.Created_At)
            .ToList();

        // A group in which every row is reversed produces no packets at all.
        if (InvoiceIdGroup.Any())
        {
            Invoice Invoice = InvoiceIdGroup.First();
            Invoice LastInvoice = InvoiceIdGroup.Last();

            string MatterPcmId = GetMatterId(Invoice.MatterId);

            string ReferenceCode = Invoice.ReferenceCode;

            // Total counts only Bill rows, while Balance also includes Unknown_K, Payment and
            // Discount rows. For example, a Bill row whose four fields sum to 113 and a Payment
            // row whose fields sum to -50 give Total 113 and Balance 63.
            decimal Total = InvoiceIdGroup.Where(x => x.InvoiceType is InvoiceType.Bill)
                .Sum(x => x.Amount + x.Disb + x.Tax1 + x.Tax2);

            decimal Balance = InvoiceIdGroup.Where(x => x.InvoiceType is
                    InvoiceType.Bill or InvoiceType.Unknown_K or InvoiceType.Payment or InvoiceType.Discount)
                .Sum(x => x.Amount + x.Disb + x.Tax1 + x.Tax2);

            // The summed figures are written as overrides, and all timestamps are converted to the
            // target time zone.
            if (Include_ArInvoice.IsEnabled())
                yield return new Frame<ArInvoicePacket>()
                {
                    Original =
                    {
                        Id = PcmId,
                        ReferenceCode = ReferenceCode,
                        Issued =
                        {
                            At = Invoice.Issued_At.WithTimeZone(TargetTimeZone.Value),
                        },
                        Outstanding =
                        {
                            Override = Balance,
                        },
                        Total =
                        {
                            Override = Total,
                        },

                        Created =
                        {
                            At = Invoice.Created_At.WithTimeZone(TargetTimeZone.Value),
                            By = PolymorphicIds.FromUser(GetUserId(Invoice.Created_ById)),
                        },
                        Updated =
                        {
                            At = LastInvoice.Updated_At.WithTimeZone(TargetTimeZone.Value),
                        },
                    },
                }.CreateIfValid();

            // The link packet reuses the invoice id as its own id and points at the matter packet
            // table through the matter id taken from the oldest row.
            if (Include_ArInvoiceRelatedMatter.IsEnabled())
                yield return new Frame<ArInvoiceRelatedEntityPacket>()
                {
                    Original =
                    {
                        Id = PcmId,
                        ArInvoice =
                        {
                            Id = PcmId,
                        },
                        RelatedTo = PolymorphicIds.From(MatterPcmId, MigrationDbContextTables.MatterPacket),
                    },
                }.CreateIfValid();
        }
    }

    /// <summary>
    /// Keys with a null matter id or a blank bill number are filtered out here, so their rows are
    /// never converted.
    /// </summary>
    protected override IAsyncEnumerable<(long? MatterId, string BillNumber)> GetItemsAsync(CancellationToken Token)
        => InvoiceCache_ByMatterIdByBillNumber.ByIds
            .Select(x => x.Key)
            .Where(x => x is { MatterId: not null } && x.BillNumber.IsNotBlank())
            .ToAsyncEnumerable();
}
