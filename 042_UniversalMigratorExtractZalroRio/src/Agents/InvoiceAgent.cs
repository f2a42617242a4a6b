/*
 * Turns one legacy invoice into migration packets, and each packet kind is yielded only when its
 * include toggle is enabled. First it looks up the invoice type in the cache, then finds the
 * invoice's linked GL transactions of type AR_InvoicePayment. For each of those transactions it
 * yields a payment and a payment allocation, whatever the invoice type. It then yields either an
 * AR invoice plus its related-matter link, or an AP invoice. The total and outstanding amounts are
 * computed once and shared by both invoice kinds.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

internal class InvoiceAgent : Agent<Invoice, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required Include_ArPayment Include_ArPayment { protected get; init; }
    public required Include_ArPaymentAllocation Include_ArPaymentAllocation { protected get; init; }
    public required Include_ApInvoice Include_ApInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
    public required InvoiceTypeCache Cache { protected get; init; }
    public required GeneralLedgerTransactionCache_ByInvoiceId GlTransactions { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync
        (Invoice Input, QueryExtractorInputContext InputContext)
    {
        var PacketId = $"{Input.Id}";

        // The type stays Unknown when the invoice has no type id or the cache holds no row for it.
        // An Unknown invoice yields only its payments and allocations, none of the invoice packets
        // below.
        var InvoiceType = InvoiceTypeOption.Unknown;
        if (Input.InvoiceTypeId is { } InvoiceTypeId &&
            Cache.ByIds[InvoiceTypeId].FirstOrDefault() is { } InvoiceTypeItem)
        {
            InvoiceType = InvoiceTypeItem.AP_Or_Ar;
        }

        // The total is the sum of the four base fields, the four amount fields and the expense
        // amount. For example, Base_1 = 100, Amount_1 = 20 and ExpenseAmount = 5, with the rest
        // zero, gives 125.
        var PacketTotal = (Input.Base_1 + Input.Base_2 + Input.Base_3 + Input.Base_4 +
                           Input.Amount_1 + Input.Amount_2 + Input.Amount_3 + Input.Amount_4 +
                           Input.ExpenseAmount);

        // The list is materialised once so that the payment sum and the loop below see the same
        // transactions.
        var GlPayments = GlTransactions.ByIds[Input.Id]
            .Where(x => x.TransactionType == BankTransactionType.AR_InvoicePayment)
            .ToList();

        var PacketPayments = GlPayments.Select(x => x.Amount).Sum();
        // With a total of 125 and payments of 50 and 25, outstanding is 50. The value goes
        // negative when the payments exceed the total.
        var PacketOutstanding = PacketTotal - PacketPayments;

        foreach (var Gl in GlPayments)
        {
            var GlPaymentId = $"{Gl.Id}";

            if (Include_ArPayment.IsEnabled())
            {
                var ArPayment = new Frame<ArPaymentPacket>();
                ArPayment.Original.Id = Frame.AggregateId(GlPaymentId, PacketId);
                ArPayment.Original.ReferenceCode = Gl.ReferenceCode;
                ArPayment.Original.Subject = Gl.Subject;
                ArPayment.Original.Date = Gl.TransactionDate.WithTimeZone(TargetTimeZone.Value);
                ArPayment.Original.Amount = Gl.Amount;
                ArPayment.Original.Created.At = Gl.Date.WithTimeZone(TargetTimeZone.Value);

                yield return ArPayment.CreateIfValid();
            }

            if (Include_ArPaymentAllocation.IsEnabled())
            {
                var Allocation = new Frame<ArPaymentAllocationPacket>();
                // The allocation gets the same aggregate id as its payment packet.
                Allocation.Original.Id = Frame.AggregateId(GlPaymentId, PacketId);
                Allocation.Original.ReferenceCode = Gl.ReferenceCode;
                Allocation.Original.Amount = Gl.Amount;
                Allocation.Original.ArInvoice.Id = PacketId;
                Allocation.Original.ArInvoicePayment.Id = Frame.AggregateId(GlPaymentId, PacketId);
                yield return Allocation.CreateIfValid();
            }
        }

        if (Include_ArInvoice.IsEnabled() && InvoiceType == InvoiceTypeOption.AR)
        {
            var ArInvoice = new Frame<ArInvoicePacket>();
            ArInvoice.Original.Id = PacketId;
            ArInvoice.Original.ReferenceCode = Input.ReferenceCode;
            ArInvoice.Original.Description = Input.Description;
            ArInvoice.Original.Due.At = Input.Date_Due.WithTimeZone(TargetTimeZone.Value);
            ArInvoice.Original.Issued.At = Input.Issued_At.WithTimeZone(TargetTimeZone.Value);
            // The precomputed outstanding and total are written as overrides rather than left for
            // the packet to work out.
            ArInvoice.Original.Outstanding.Override = PacketOutstanding;
            ArInvoice.Original.Total.Override = PacketTotal;
            ArInvoice.Original.Created.By = PolymorphicIds.FromUser($"{Input.Created_By}");

            yield return ArInvoice.CreateIfValid();
        }

        if (Include_ArInvoiceRelatedMatter.IsEnabled() && InvoiceType == InvoiceTypeOption.AR)
        {
            // The related-entity packet reuses the invoice id as its own id and points at the
            // matter through the matter packet table.
            var MatterId = $"{Input.MatterId}";
            var MatterTable = MigrationDbContextTables.MatterPacket;

            var RelatedEntity = new Frame<ArInvoiceRelatedEntityPacket>();
            RelatedEntity.Original.Id = PacketId;
            RelatedEntity.Original.ArInvoice.Id = PacketId;
            RelatedEntity.Original.RelatedTo = PolymorphicIds.From(MatterId, MatterTable);

            yield return RelatedEntity.CreateIfValid();
        }

        // The AP invoice mirrors the AR invoice field for field, including the same total and
        // outstanding overrides, but only for invoices typed AP.
        if (Include_ApInvoice.IsEnabled() && InvoiceType == InvoiceTypeOption.AP)
        {
            var ApInvoice = new Frame<ApInvoicePacket>();
            ApInvoice.Original.Id = PacketId;
            ApInvoice.Original.ReferenceCode = Input.ReferenceCode;
            ApInvoice.Original.Description = Input.Description;
            ApInvoice.Original.Due.At = Input.Date_Due.WithTimeZone(TargetTimeZone.Value);
            ApInvoice.Original.Issued.At = Input.Issued_At.WithTimeZone(TargetTimeZone.Value);
            ApInvoice.Original.Outstanding.Override = PacketOutstanding;
            ApInvoice.Original.Total.Override = PacketTotal;
            ApInvoice.Original.Created.By = PolymorphicIds.FromUser($"{Input.Created_By}");

            yield return ApInvoice.CreateIfValid();
        }
    }
}
