/*
 * Fetches the client list, reading Clients directly from the page container rather than from a
 * Data envelope.
 */
namespace UniversalMigrator.Connectivity.VFairs;

public class ClientEndpoint: Endpoint
{
    public async Task<ImmutableArray<ClientJson>?> ListAsync(CancellationToken Token = default) => (await GetJsonAsync<ClientPageContainerJson>(PATH_API_CLIENTS_GETCLIENTS, null, Token).DefaultAwait())?.Clients;    
}
