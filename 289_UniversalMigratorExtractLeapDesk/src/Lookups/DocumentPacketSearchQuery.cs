/*
 * Lists document packets with a single API call and streams them as lookup values.
 */
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

class DocumentPacketSearchQuery : ApiQuery<DocumentPacketSearchJson>
{
    protected override async IAsyncEnumerable<DocumentPacketSearchJson> GetValuesAsync(
        IApiClient ApiClient, CT Token)
    {
        // A null list result is treated as empty, so the query yields nothing.
        foreach (var Value in (await ApiClient.DocumentPacket.ListAsync(Token)).EmptyIfNull())
            yield return Value;
    }
}
