/*
 * Converts one legacy Invoice row into migration packets. It emits an ArInvoicePacket when the
 * Include_ArInvoice flag is on, then one ArInvoiceRelatedEntityPacket each for the client contact
 * and the matter that an include option accepts. Status, totals and timestamps are derived once up
 * front and shared by the packets. Results are yielded lazily, so a consumer receives the invoice
 * packet before the related ones.
 */
namespace UniversalMigrator.Extract.Affinity.Agents;

using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;

internal class InvoiceAgent : Agent<Invoice, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }

    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

    public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
    {
        var id = $"{Input.Id}";
        var createdBy = GetUserId_ByReferenceCode(Input.Created_ByReferenceCode);

        // Only Cancelled maps to Deleted; every other status, including values not listed, stays
        // Active.
        var status = Input.StatusCode switch
        {
            InvoiceStatus.Normal => PacketStatus.Active,
            InvoiceStatus.Reversed => PacketStatus.Active,
            InvoiceStatus.CreditNote => PacketStatus.Active,
            InvoiceStatus.Cancelled => PacketStatus.Deleted,
            _ => PacketStatus.Active,
        };

        // A reference code equal to this fixed value overrides the mapped status with Draft, even
        // for a cancelled invoice.
        if (Input.ReferenceCode.ToUpperInvariant().Equals("<unreadable>", StringComparison.InvariantCultureIgnoreCase))
        {
            status = PacketStatus.Draft;
        }

        // Trust is summed into total but has no paid counterpart below, so a trust amount of 10
        // with everything else fully paid leaves outstanding at 10.
        var total = 0m
            + Input.Fees
            + Input.Disb
            + Input.AnticipatedDisb
            + Input.Sundries
            + Input.Trust
            + Input.Tax
            + Input.FeesTax
            + Input.DisbTax
            + Input.AnticipatedDisbTax
            + Input.SundriesTax;

        var paid = 0m
            + Input.Fees_Paid
            + Input.Disb_Paid
            + Input.AnticipatedDisb_Paid
            + Input.Sundries_Paid
            + Input.Tax_Paid
            + Input.FeesTax_Paid
            + Input.DisbTax_Paid
            + Input.AnticipatedDisbTax_Paid
            + Input.SundriesTax_Paid;

        var outstanding = total - paid;

        if (FlagOptions.IsEnabled(Include_ArInvoice, false))
        {
            var invoice = new Frame<ArInvoicePacket>();
            invoice.Original.Status = status;
            invoice.Original.Id = id;
            invoice.Original.ReferenceCode = Input.ReferenceCode;
            invoice.Original.Subject = Input.Subject;
            invoice.Original.Due.At = Input.Due_At.WithTimeZone(TargetTimeZone.Value);
            invoice.Original.Issued.At = Input.Issued_At.WithTimeZone(TargetTimeZone.Value);
            // Amounts are written as overrides: for example, a total of 120 and paid of 20 give
            // Outstanding.Override 100.
            invoice.Original.Outstanding.Override = outstanding;
            invoice.Original.Total.Override = total;
            invoice.Original.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
            invoice.Original.Created.By = PolymorphicIds.FromUser(createdBy);
            invoice.Original.Updated.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);
            invoice.Source.Content = SerializeToString(Input);

            yield return invoice.Create();
        }

        // The contact link uses ClientId and the matter link uses MatterId, each in string form.
        var relatedEntities = new (string Table, string Id)[]
        {
            (MigrationDbContextTables.ContactPacket, $"{Input.ClientId}"),
            (MigrationDbContextTables.MatterPacket, $"{Input.MatterId}"),
        };

        foreach (var (table, relatedId) in relatedEntities)
        {
            // Either include option may admit either table, and a table is skipped only when
            // neither accepts it.
            if (!(Include_ArInvoiceRelatedContact.Includes_Child(table) || Include_ArInvoiceRelatedMatter.Includes_Child(table)))
            {
                continue;
            }

            var related = new Frame<ArInvoiceRelatedEntityPacket>();
            // The link id combines the table name with the invoice id, giving one distinct id per
            // table for each invoice.
            related.Original.Id = Frame.AggregateId(table, id);
            related.Original.ArInvoice.Id = id;
            related.Original.RelatedTo = PolymorphicIds.From(relatedId, table);

            yield return related.CreateIfValid();
        }
    }
}
