/*
 * Lists event categories from the Groups field of the response data, returning null when any layer
 * is missing.
 */
namespace UniversalMigrator.Connectivity.VFairs;

public class EventCategoryEndpoint: Endpoint
{
    public async Task<ImmutableArray<EventCategoryJson>?> ListAsync(CancellationToken Token = default) => (await GetJsonAsync<ResponseJson<EventCategoryPageJson>>(PATH_API_GROUPS_GETADMINGROUPS, null, Token).DefaultAwait())?.Data?.Groups;
}
