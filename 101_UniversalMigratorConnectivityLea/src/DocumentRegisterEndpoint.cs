/*
 * Reads document registers from the accounting service, either the whole collection or only the
 * registers of one matter, and can also fetch a single register by id. The service returns
 * response wrappers, from which the list or the single register is taken out, giving null when the
 * response itself is null.
 */
using System.Collections.Immutable;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class DocumentRegisterEndpoint : Endpoint, IDocumentRegisterEndpoint
{
    public Task<ImmutableArray<DocumentRegisterSearchJson>?> ListAsync(CancellationToken Token = default(CancellationToken))
    {
        return ListInternalAsync("DocsRegisters", Token);
    }

    public Task<ImmutableArray<DocumentRegisterSearchJson>?> ListAsync(string? MatterId, CancellationToken Token = default(CancellationToken))
    {
        // Single quotes in the matter id are doubled to fit an OData string literal; for example,
        // a'b becomes 'a''b'. A null id gives the empty literal ''.
        return ListInternalAsync("DocsRegisters?$filter=MatterId eq '" + MatterId?.Replace("'", "''") + "'", Token);
    }

    private async Task<ImmutableArray<DocumentRegisterSearchJson>?> ListInternalAsync(string Url, CancellationToken Token)
    {
        string RequestUri = AccountingUri(Url);
        // A null response yields null rather than an empty array.
        return (await GetJsonAsync<DocumentRegisterSearchJsonResponse>(RequestUri, Token))?.DocumentRegisters;
    }

    public async Task<DocumentRegisterGetJson?> GetAsync(string Id, CancellationToken Token = default(CancellationToken))
    {
        string RequestUri = AccountingUri("DocsRegisters('" + Id + "')");
        return (await GetJsonAsync<DocumentRegisterGetJsonResponse>(RequestUri, Token))?.DocumentRegister;
    }
}
