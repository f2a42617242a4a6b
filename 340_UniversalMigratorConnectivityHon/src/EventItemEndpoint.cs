/*
 * Fetches one event by appending its Id to the events URL and deserializing the reply.
 */
namespace UniversalMigrator.Connectivity.Honeybook;

public class EventItemEndpoint : GetItemEndpoint<EventJson>
{
	protected override async Task<EventJson> GetInternalAsync(string Id, CancellationToken Token)
	{
		return await GetJsonAsync<EventJson>(Urls.Honeybook.Get.Events + Id, Token);
	}
}
