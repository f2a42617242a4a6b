/*
 * Queries the current application. ApiClient uses this to confirm that a shard and application
 * pair works before it hands out a client.
 */
namespace UniversalMigrator.Connectivity.Yapp;

public class ApplicationEndpoint : Endpoint
{
    public async Task<ApplicationJson?> GetCurrentApplicationAsync(CancellationToken Token = default)
    {
        // Null when the response is null or its Data is not an ApplicationJson.
        return (await GetAsync(Token).DefaultAwait())?.Data as ApplicationJson;
    }

    public Task<ResponseJson?> GetAsync(CancellationToken Token = default)
    {
        return GetJsonAsync<ResponseJson?>("/yapps/current?fields[yapps]=id" + ApiClient.Application.Id, null, Token);
    }
}
