/*
 * Fetches full document packet details for each packet listed by the search query, one get request
 * per listed packet, limited by the shared web request concurrency setting.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

class DocumentPacketGetQuery : ApiQuery<DocumentPacketGetJson>
{
    public required DocumentPacketSearchQuery Cache
        { protected get; init; }

    protected override IAsyncEnumerable<DocumentPacketGetJson> GetValuesAsync(
        IApiClient ApiClient, CT Token)
        => Cache.ConvertAsync(x => ApiClient.DocumentPacket.GetAsync(x.PacketId, Token),
                () => AgentConcurrency.WebRequests)
            .WhereIsNotNull();
}
