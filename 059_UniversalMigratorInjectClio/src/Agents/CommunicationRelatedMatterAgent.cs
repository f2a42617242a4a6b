/*
 * Links communications that were already injected to matters that were already injected, by
 * updating each communication through the Clio API. The item filter keeps only relations whose
 * target is a matter. Both the communication id and the matter id are looked up in the injection
 * results held in the Communications and Matters maps. Those maps must therefore be filled before
 * this agent runs.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Agents;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Entities.Json;
namespace UniversalMigrator.Inject.Clio.Agents;

internal class CommunicationRelatedMatterAgent : Agent<CommunicationRelatedEntityPacket, CommunicationJson, Include_CommunicationRelatedMatter>
{
    public required Map_Id_To_Result<CommunicationPacket, long> Communications { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }

    protected override async Task<CommunicationJson> InjectItemAsync(Frame<CommunicationRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        #region Send request to API

        CommunicationJson? output = null;

        // The communication id comes from earlier injection results, so this request changes an
        // existing record and never creates a new one.
        long communicationId = StorageAccess.GetOrThrow(Input, Communications, x => x.Final.Communication.Id);

        // Only Matter_Id is set, so the update carries just the matter link for the communication.
        CommunicationRequest input = new()
        {
            Matter_Id = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.RelatedTo.Id),

        };

        if (ApiClients.BestOrAny([Input]) is { } client)
        {
            output = await client.WithoutCaching.Communications.UpdateItem.WithId(communicationId).ByData(input).AsDataOrExceptionAsync().DefaultAwait();
        }
        else
        {
            //There is no immediate assertion that we should consider the job compromised from this
            //This state should not exist, but what file doesn't? so. we produce a result_exception
            //to inspect later, and workarround this in the meantime.
            throw new NoValidApiClientException();
        }
        #endregion

        return output;
    }

    protected override IQueryable<Frame<CommunicationRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CommunicationRelatedEntityPacket>> DbSet)
    {
        var baseQuery = base.ActionPlanBuilder_ApplyFilter(DbSet);
        // Keeps only relations that point to a matter, because GetOrThrow resolves RelatedTo.Id
        // against the Matters map alone.
        return baseQuery.Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket);
    }
}
