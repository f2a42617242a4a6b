/*
 * Lists booth summaries and fetches one booth by appending its id to the path. Each method unwraps
 * the response envelope and returns null if any layer is missing.
 */
namespace UniversalMigrator.Connectivity.VFairs;

public class BoothEndpoint: Endpoint
{
    public async Task<ImmutableArray<BoothSummaryJson>?> ListAsync(CancellationToken Token = default) => (await GetJsonAsync<ResponseJson<BoothSummaryPageJson>>(PATH_API_BOOTHS_LISTBOOTHS, null, Token).DefaultAwait())?.Data?.Booths;

    public async Task<BoothDetailJson> GetAsync(string Id, CancellationToken Token = default) => (await GetJsonAsync<ResponseJson<BoothDetailJson>>(PATH_API_BOOTHS_GETBOOTH + Id, null, Token).DefaultAwait())?.Data;
}
