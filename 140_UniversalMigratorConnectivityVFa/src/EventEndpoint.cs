/*
 * Lists event summaries from the webinar listing and fetches one event by appending its id to the
 * path. The detail call reads Webinar from a container rather than from a Data envelope.
 */
namespace UniversalMigrator.Connectivity.VFairs;

public class EventEndpoint: Endpoint
{
    public async Task<ImmutableArray<EventSummaryJson>?> ListAsync(CancellationToken Token = default) => (await GetJsonAsync<ResponseJson<EventSummaryPageJson>>(PATH_API_WEBINARS_LISTWEBINARS, null, Token).DefaultAwait())?.Data?.Webinars;

    public async Task<EventDetailJson> GetAsync(string Id, CancellationToken Token = default) => (await GetJsonAsync<EventDetailContainerJson>(PATH_API_WEBINARS_GETWEBINAR + Id, null, Token).DefaultAwait())?.Webinar;
}
