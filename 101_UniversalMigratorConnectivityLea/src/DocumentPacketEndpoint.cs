/*
 * Reads document packets from the accounting service: ListAsync fetches the packet collection as
 * search records, and GetAsync fetches the detailed record of one packet by its id.
 */
using System.Collections.Immutable;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class DocumentPacketEndpoint : Endpoint, IDocumentPacketEndpoint
{
    public async Task<ImmutableArray<DocumentPacketSearchJson>?> ListAsync(CancellationToken Token = default(CancellationToken))
    {
        string RequestUri = AccountingUri("DocsPackets");
        return await GetJsonAsync<ImmutableArray<DocumentPacketSearchJson>?>(RequestUri, Token);
    }

    public async Task<DocumentPacketGetJson> GetAsync(string Id, CancellationToken Token = default(CancellationToken))
    {
        // The id is quoted inside the key segment; for example, an id of 42 gives
        // "DocsPackets('42')".
        string RequestUri = AccountingUri("DocsPackets('" + Id + "')");
        return await GetJsonAsync<DocumentPacketGetJson>(RequestUri, Token);
    }
}
