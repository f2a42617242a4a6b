/*
 * Turns each cached invoice record into invoice frames, under separate include switches: one
 * invoice packet with dates and amounts, one link to its matter, and links to its bill-to and
 * attention contacts. Records come straight from the injected invoice cache through GetItemsAsync,
 * and ConvertItemAsync yields zero to four frames per record. Every frame uses the record's raw
 * Id, so the invoice packet and its related-entity packets point at the same invoice.
 */
using System.Collections.Generic;
using System;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;
using UniversalMigrator.Common.MerusCase.Caching;

namespace UniversalMigrator.Extract.MerusCase.Agents;

/// <summary>
/// Agent over cached invoice JSON records; each of the three include switches below gates one kind
/// of output frame independently.
/// </summary>
internal class InvoiceAgent : Agent<InvoiceSyncJson, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
    public required InvoiceSyncApiCache Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        InvoiceSyncJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // A record without an Id cannot be keyed, so conversion stops with an exception instead of
        // emitting unlinked frames.
        var idString = Input.Id ?? throw new Exception();

        if (Include_ArInvoice.IsEnabled())
            yield return new Frame<ArInvoicePacket>()
            {
                Original = {
                    Id = idString,
                    ReferenceCode = (Input.Tracker).Coalesce(),

                    Due = { 
                        At = MerusDate(Input.Invoice_Due_Date)
                    },
                    Issued = { 
                        At = MerusDate(Input.Invoice_Delivery_Date)
                    },
                    Outstanding = {
                        Override = Input.Amount_Due.Parse().AsDecimal().TryGetValue() ?? 0
                    },
                    Total = {
                        Override = Input.Amount.Parse().AsDecimal().TryGetValue() ?? 0
                    },
                    Created = {
                        At = MerusDate(Input.Created)
                    },
                },
                Source = {
                    Content = Input.Serialize()
                },
            }.Create();

        // The matter link reuses the invoice id as its own id, which is unique because an invoice
        // has one Case_File_Id.
        if (Include_ArInvoiceRelatedMatter.IsEnabled())
            yield return new Frame<ArInvoiceRelatedEntityPacket>()
            {
                Original = {
                    Id = idString,
                    ArInvoice = { Id = idString },
                    RelatedTo = PolymorphicIds.From($"{Input.Case_File_Id}", MigrationDbContextTables.MatterPacket),
                },
            }.CreateIfValid();

        // The two contact roles are walked as pairs so that each role yields its own link frame,
        // whether or not its contact id is present.
        if (Include_ArInvoiceRelatedContact.IsEnabled())
            foreach (
                (var id, var role) in
                new (long?, string)[]
                {
                    (Input.BillTo_Contact_Id, Roles.BillTo),
                    (Input.Attn_Contact_Id, Roles.Attn)
                })
            {
                // The role is folded into the id, so the bill-to and attention links for one
                // invoice get distinct ids.
                yield return new Frame<ArInvoiceRelatedEntityPacket>()
                {
                    Original = {
                        Id = Frame.AggregateId(idString, role),
                        ArInvoice = { Id = idString },
                        RelatedTo = PolymorphicIds.From($"{id}", MigrationDbContextTables.ContactPacket),
                    },
                }.CreateIfValid();
            }
    }

    /// <summary>
    /// The cache object itself is the enumerable source of records.
    /// </summary>
    protected override IAsyncEnumerable<InvoiceSyncJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
