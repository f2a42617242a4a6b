/*
 * Turns each cached bill record into an accounts-receivable invoice packet and into relation
 * packets that link the invoice to its customer contact and matters. GetItemsAsync streams the
 * bills from BillApiCache, and ConvertItemAsync yields zero or more packets for each bill. The
 * invoice packet needs Include_ArInvoice to be enabled and the bill's type to differ from
 * ActivityEngineOption.BillType. Relation packets do not depend on that check. Each relation is
 * gated by its entity type through the two related-include settings.
 */
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Extract.SalesForceBase.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal class InvoiceAgent : Agent<BillJson, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }

    public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }

    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

    public required BillApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(BillJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        string Id = Input.Id ?? "";

        // A null Type__c is compared as an empty string, so bills with no type still get an
        // invoice packet.
        bool NeedsRevenueTrackingMigrated = !(Input.Type__c ?? "").AsText().Equals(ActivityEngineOption.BillType);

        if (Include_ArInvoice.IsEnabled() && NeedsRevenueTrackingMigrated)
        {
            PacketStatus Status = GetPacketStatus(Input);
            // Outstanding is the total minus the amount paid minus the write-off, with missing
            // values counted as 0. For example, 1000 - 600 - 50 gives 350.
            decimal Calculated_Outstanding = (0m
                + (Input.seltalio_time__lit_Bill_Total__c ?? 0)
                - (Input.seltalio_time__lit_Amount_Paid_Sum__c ?? 0)
                - (Input.Write_Off_Discount__c ?? 0));

            // If the invoice status is Paid, then the Outstanding must be 0, rather than the calculated value above.
            if (Input.seltalio_time__lit_Payment_Status__c.AsText().Equals("Paid")) Calculated_Outstanding = 0m;

            // The invoice packet's Id is the raw bill Id, which the relation packets below reuse
            // as their ArInvoice Id.
            yield return new Frame<ArInvoicePacket>()
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    ReferenceCode = Input.seltalio_time__lit_Invoice_Number__c ?? "",
                    Due = { At = Input.seltalio_time__lit_Invoice_Date__c },
                    Outstanding = { Override = Calculated_Outstanding },
                    Total = { Override = Input.seltalio_time__lit_Bill_Total__c ?? 0 },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                }
            }.WithMeta(Input).Create();
        }

        // Both matter fields map to MatterPacket, and null ids become "", so Distinct keeps one
        // relation when both fields hold the same id.
        IEnumerable<(string Id, string Entity)> RelatedIs = [
            (Input.Customer__c ?? "", MigrationDbContextTables.ContactPacket),
            (Input.lit_Matter__c ?? "", MigrationDbContextTables.MatterPacket),
            (Input.Matter_Id__c ?? "", MigrationDbContextTables.MatterPacket),
        ];
      
        foreach ((string Id_Related, string Entity_Related) in RelatedIs.Distinct().ToList())
        {
            // The relation is kept if either include setting accepts this entity type.
            if (Include_ArInvoiceRelatedContact.Includes_Child(Entity_Related) || Include_ArInvoiceRelatedMatter.Includes_Child(Entity_Related))
            {
                // The aggregate Id combines invoice, related id and entity type so each pair gets
                // its own key; packets for which CreateIfValid gives null are skipped.
                if (new Frame<ArInvoiceRelatedEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, Id_Related, Entity_Related),
                        ArInvoice = { Id = Id },
                        RelatedTo = PolymorphicIds.From(Id_Related, Entity_Related),
                    }
                }.CreateIfValid() is { } Relation)
                {
                    yield return Relation;
                }
            }
        }
    }

    protected override IAsyncEnumerable<BillJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
