/*
 * Turns each legacy Invoice into an ArInvoicePacket and up to two relation packets linking it to
 * its billing contact and its matter, each output gated by its own include flag. The same invoice
 * id is used for the invoice packet and as the ArInvoice side of every relation. The outstanding
 * balance is derived from ledger entries looked up in a cache keyed by invoice id, while the total
 * is copied from the invoice.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

internal class InvoiceAgent : Agent<Invoice, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
    
    /// <summary>
    /// Ledger entries grouped by invoice id; read once per invoice to derive the outstanding
    /// amount.
    /// </summary>
    public required LedgerEntryCache_ByInvoiceId Ledgers { protected get; init; }
    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
    {
        string id = AgentExtensions.GetInvoiceId(Input.Id);

        if (Include_ArInvoice.IsEnabled())
        {
            // Issued and Closed both count as Active and Cancelled as Deleted; any unlisted status
            // also falls back to Active.
            PacketStatus status = Input.Status switch
            {
                InvoiceStatus.Draft => PacketStatus.Draft,
                InvoiceStatus.Issued => PacketStatus.Active,
                InvoiceStatus.Closed => PacketStatus.Active,
                InvoiceStatus.Cancelled => PacketStatus.Deleted,
                
                _ => PacketStatus.Active
            };

            // Debits add and credits subtract: a 100 debit and a 30 credit give 70 outstanding,
            // and credits larger than the debits give a negative value.
            decimal outstanding = Ledgers.ByIds.TryGetValue<long, LedgerEntry>(Input.Id, null)
                .Select(x => new { x, Scale = x.IsDebit ? 1 : -1 })
                .Select(x => new { x, Amount = x.x.Amount * x.Scale })
                .Sum(x => x.Amount);
            
            yield return new Frame<ArInvoicePacket>()
            {
                Original =
                {
                    Status = status,
                    Id = id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    Description = Input.Description,
                    Due = {
                        At = Input.Due_At.WithTimeZone(TargetTimeZone.Value)
                    },
                    Issued =
                    {
                        At = Input.Issued_At.WithTimeZone(TargetTimeZone.Value)
                    },
                    Outstanding =
                    {
                        Override = outstanding
                    },
                    Total =
                    {
                        Override = Input.Amount_Total
                    },
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName))
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName))
                    }
                }
            }.Create();
        }

        // Each tuple pairs an include flag with the target's system id and packet table, so both
        // relations share one loop; the ids are computed even when the flag is off.
        foreach (var x in new (bool CreateRelation, string SystemId, string TargetTable)[]
                 {
                     (Include_ArInvoiceRelatedContact.IsEnabled(), AgentExtensions.GetEntityId(Input.BillingContactEntityId), MigrationDbContextTables.ContactPacket),
                     (Include_ArInvoiceRelatedMatter.IsEnabled(), AgentExtensions.GetMatterId(Input.MatterId), MigrationDbContextTables.MatterPacket),
                 })
        {
            if (x.CreateRelation)
            {
                // The relation id is aggregated from the invoice id and the target id, giving each
                // invoice and target pair its own id.
                yield return new Frame<ArInvoiceRelatedEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId([id, x.SystemId]),
                        ArInvoice = { Id = id },
                        RelatedTo = PolymorphicIds.From(x.TargetTable, x.SystemId)
                    }
                }.CreateIfValid();
            }
        }
    }
}
