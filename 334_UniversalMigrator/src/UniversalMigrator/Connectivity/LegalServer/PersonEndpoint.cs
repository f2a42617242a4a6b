namespace UniversalMigrator.Connectivity.LegalServer;

/// <summary>
/// Endpoint for retrieving persons (clients and contacts) from Legal Server.
/// Note: This endpoint is read-only.
/// </summary>
public class PersonEndpoint : PageEndpoint<PersonJson>
{
	public override Task<GetPageResponseJson<PersonJson>> GetPageAsync(IQueryParameters Parameters, CancellationToken Token = default)
	{
		// "person" is the resource path segment passed to the shared paging call.
		return GetPageAsync<PersonJson>("person", Parameters, Token);
	}
}
