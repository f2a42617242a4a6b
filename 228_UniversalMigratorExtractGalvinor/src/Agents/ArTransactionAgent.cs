/*
 * Converts each legacy AR transaction into up to four migration packets, each produced only when
 * its include flag is enabled. Invoice packets and invoice-to-matter links are built only for
 * invoice-type transactions, while GL transaction and GL activity packets are built for every
 * transaction type. All four packets use one id derived from the transaction id, so the invoice,
 * its matter link, the GL transaction and the activity's GlTransaction reference refer to the same
 * key. Each packet carries the serialized input as source content and is yielded only when
 * CreateIfValid returns a non-null result.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Extract.Galvinor.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galvinor.Agents
{
    internal class ArTransactionAgent : Agent<ArTransaction, Include_Any>

    {
        public required Include_ArInvoice Include_ArInvoice { protected get; init; }

        public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

        public required Include_GlActivity Include_GlActivity { protected get; init; }

        public required Include_GlTransaction Include_GlTransaction { protected get; init; }

        public required MatterCache_ByReferenceCode Matters { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            ArTransaction Input,
            QueryExtractorInputContext InputContext)
        {
            var ArInvoiceId = GetArTransactionId(Input.Id);
            // The matter is resolved once from the client and matter reference codes through the
            // injected cache, then reused as the related entity of the invoice link and as the
            // parent of the GL activity.
            var MatterId = GetMatterIdByReferenceCode(Input.ClientReferenceCode, Input.MatterReferenceCode, Matters);
            var IsInvoice = Input.TransactionType is TransactionType.Invoice;
            if (FlagOptions.IsEnabled(Include_ArInvoice) && IsInvoice)
            {
                var output = new Frame<ArInvoicePacket>
                {
                    Comment = FrameComments.Warning(InvoiceNoBalance),
                };

                output.Original.Status = PacketStatus.Closed;

                output.Original.Id = ArInvoiceId;

                output.Original.ReferenceCode = Input.BillingReferenceCode;

                output.Original.Issued.At = Input.Date.WithTimeZone(TargetTimeZone.Value);

                // Outstanding is forced to zero and the total is taken from Fees, so the migrated
                // invoice shows no remaining balance, which matches its Closed status.
                output.Original.Outstanding.Override = decimal.Zero;

                output.Original.Total.Override = Input.Fees;

                output.Source.Content = SerializeToString(Input);

                if (output.CreateIfValid() is { } Result)
                    yield return Result;
            }

            if (FlagOptions.IsEnabled(Include_ArInvoiceRelatedMatter) && IsInvoice)
            {
                var output = new Frame<ArInvoiceRelatedEntityPacket>
                {
                    Comment = FrameComments.Warning(InvoiceNoBalance),
                };

                output.Original.Status = PacketStatus.Closed;
                output.Original.Id = ArInvoiceId;
                // The link record takes the invoice's own id and also points back to it through
                // ArInvoice.Id.
                output.Original.ArInvoice.Id = ArInvoiceId;
                output.Original.RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket);

                output.Source.Content = SerializeToString(Input);
                if (output.CreateIfValid() is { } Result)
                    yield return Result;
            }

            // This block is not gated on IsInvoice, so every transaction type yields a GL
            // transaction when the flag is on.
            if (FlagOptions.IsEnabled(Include_GlTransaction))
            {
                var output = new Frame<GlTransactionPacket>();

                output.Original.Id = ArInvoiceId;

                output.Original.ReferenceCode = Input.BillingReferenceCode;

                output.Original.Date = Input.Date.WithTimeZone(TargetTimeZone.Value);

                output.Source.Content = SerializeToString(Input);
                if (output.CreateIfValid() is { } Result)
                    yield return Result;
            }

            if (FlagOptions.IsEnabled(Include_GlActivity))
            {
                var output = new Frame<GlActivityPacket>();

                output.Original.Status = PacketStatus.Closed;
                output.Original.Id = ArInvoiceId;

                output.Original.ReferenceCode = Input.BillingReferenceCode;

                // Unlike the invoice total, which uses Fees, the amount comes from
                // GetTransactionValue, and the GL category is chosen by the transaction type.
                output.Original.Amount = Input.GetTransactionValue();
                output.Original.Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket);
                output.Original.GlCategory.Id = GetGlCategoryId(Input.TransactionType);
                // Reusing ArInvoiceId ties this activity to the GL transaction built in the
                // previous block.
                output.Original.GlTransaction.Id = ArInvoiceId;

                output.Source.Content = SerializeToString(Input);
                if (output.CreateIfValid() is { } Result)
                    yield return Result;
            }
        }
    }
}
