/*
 * Turns each cached invoice record into migration packets: one invoice packet, one link packet per
 * debtor contact, and one link packet to the invoice's matter. Each kind is produced only when its
 * include switch is enabled. GetItemsAsync streams invoices straight from the invoice cache, and
 * ConvertItemAsync maps each one, reading unpaid and total amounts from a separate totals cache
 * keyed by invoice id. Every packet yielded for an invoice shares the same status and refers to
 * the same invoice id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.Pelvato.Caching;

namespace UniversalMigrator.Extract.Pelvato.Agents;

internal class InvoiceAgent : Agent<InvoiceJson, Include_Any>
{
    /// <summary>
    /// Switches that decide which of the three packet kinds ConvertItemAsync emits; each block is
    /// checked on its own, so turning one off leaves the others' output unchanged.
    /// </summary>
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
    public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }

    public required InvoiceApiCache Cache { protected get; init; }
    public required InvoiceTotalApiCache Totals { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoiceJson Input, QueryExtractorInputContext InputContext)
    {
        string Id = Input.Id ?? string.Empty;
        // Void becomes Voided, and fully or partially paid both become Invoiced. Any other status,
        // or a missing current version, becomes Unknown.
        PacketStatus Status = Input.CurrentVersion?.Status switch
        {
            InvoiceJsonStatus.Void => PacketStatus.Voided,
            InvoiceJsonStatus.PaidInFull => PacketStatus.Invoiced,
            InvoiceJsonStatus.PartiallyPaid => PacketStatus.Invoiced,
            _ => PacketStatus.Unknown
        };


        if (Include_ArInvoice.IsEnabled(false))
        {
            // When no totals entry exists for this id, Total is null, so the Outstanding and Total
            // overrides fall back to GetValueOrDefault's default.
            InvoiceTotalJson? Total = Totals.ById.TryGetValue(Input.Id, null);
            Frame<ArInvoicePacket> Frame = new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    ReferenceCode = $"{Input.CurrentVersion?.InvoiceNumber}",
                    Subject = new[] { Input.CurrentVersion?.InvoiceTitle, Input.CurrentVersion?.InvoiceTitleLine2 }.WhereIsNotBlank().JoinSpace(),
                    Description = Input.CurrentVersion?.Description ?? string.Empty,
                    Due = { At = SbDate(Input.CurrentVersion?.DueDate) },
                    Issued = { At = SbDate(Input.CurrentVersion?.IssuedDate) },
                    Outstanding = { Override = SbMoney(Total?.Unpaid).GetValueOrDefault() },
                    Total = { Override = SbMoney(Total?.Total).GetValueOrDefault() },
                },
                Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) }
            }.Create();
            
            yield return Frame;
        }

        if (Include_ArInvoiceRelatedContact.IsEnabled(false))
        {
            // A missing current version or a null debtor list yields no iterations.
            foreach (InvoiceJsonDebtor Debtor in Input.CurrentVersion?.Debtors.EmptyIfNull() ?? [])
            {
                // We know the ID's should be present so we can safely use them as
                // part of the related record identifier in the schema.
                //
                string DebtorId = Debtor.Id ?? string.Empty;
                // AggregateId combines the invoice and debtor ids, giving each debtor link its own
                // packet id.
                Frame<ArInvoiceRelatedEntityPacket> Frame = new Frame<ArInvoiceRelatedEntityPacket>
                {
                    Original =
                    {
                        Status = Status,
                        Id = UniversalMigrator.Storage.Frame.AggregateId(Id, DebtorId),
                        ArInvoice = { Id = Id },
                        RelatedTo = PolymorphicIds.FromContact(DebtorId),
                    }
                }.CreateIfValid();
                
                yield return Frame;
            }
        }

        if (Include_ArInvoiceRelatedMatter.IsEnabled(false))
        {
            // There should always be an ID for the matter.
            //
            string MatterId = Input.CurrentVersion?.MatterId ?? String.Empty;
            string EntityTypeName = MigrationDbContextTables.MatterPacket;
            // Unlike the debtor links, this link reuses the invoice id as its packet id. The
            // related id is tagged with the matter packet table name.
            Frame<ArInvoiceRelatedEntityPacket> Frame = new Frame<ArInvoiceRelatedEntityPacket>
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    ArInvoice = { Id = Id },
                    RelatedTo = PolymorphicIds.From(MatterId, EntityTypeName),
                }
            }.CreateIfValid();
            
            yield return Frame;
        }
    }

    /// <summary>
    /// The invoice cache itself serves as the item stream.
    /// </summary>
    protected override IAsyncEnumerable<InvoiceJson> GetItemsAsync(CancellationToken Token) => Cache;
}
