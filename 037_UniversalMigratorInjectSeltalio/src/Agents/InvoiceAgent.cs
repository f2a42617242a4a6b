/*
 * Migrates one invoice packet as a bill. It finds the invoice's matter through an
 * invoice-to-matter map, resolves that matter to its migrated result value, and upserts a bill
 * carrying the total and that matter through the frame's API client. With no client available it
 * returns null.
 */
namespace UniversalMigrator.Inject.Seltalio.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

class InvoiceAgent
    : Agent<
        ArInvoicePacket,
        BillJson,
        Include_ArInvoice
        >
{
    public required Map_InvoiceId_To_MatterId? InvoiceId_To_MatterIds{protected get;init;}

    public required Map_Id_To_Result<MatterPacket,string>? MatterResults{protected get;init;}

    protected override async Task<BillJson?> InjectItemAsync(
        Frame<ArInvoicePacket> Input,
        ConcurrentInjectorAgent9Context Context
        )
    {
        BillJson? ret = null;

        if(ApiClients.BestOrAny(Input) is ApiClient client)
        {
            // Only the first matter mapped to the invoice is used; a blank or absent one throws a
            // missing-join error naming the invoice id.
            String? MatterId = InvoiceId_To_MatterIds!.Key_To_Values[
                Input.Id].FirstOrDefault();

            if(MatterId.IsBlank())
                throw FrameExceptions.MissingJoin<ArInvoiceRelatedEntityPacket>.WithId(Input.Id);

            // The bill references the matter's migrated value, not its source id.
            var MatterCheck = MatterResults!.Id_To_Value.GetOrThrow(
                MatterId, FrameExceptions.MissingMatter);

            var command = new BillCommand()
                {
                seltalio_pm__Amount__c = Input.Final.Total.Override,
                seltalio_pm__Matter__c = MatterCheck
                };

            ret = await client.Bill
                .UpsertDynamicAsync(Input.Result.Id,command).DefaultAwait();
            }

        return ret;
    }
}
