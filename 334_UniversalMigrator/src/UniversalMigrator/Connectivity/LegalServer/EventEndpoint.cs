namespace UniversalMigrator.Connectivity.LegalServer;

/// <summary>
/// Endpoint for retrieving events/appointments from Legal Server.
/// Note: This endpoint is read-only.
/// </summary>
public class EventEndpoint : PageEndpoint<EventJson>
{
	public override Task<GetPageResponseJson<EventJson>> GetPageAsync(IQueryParameters Parameters, CancellationToken Token = default)
	{
		// "event" is the resource path segment passed to the shared paging call.
		return GetPageAsync<EventJson>("event", Parameters, Token);
	}
}
