namespace UniversalMigrator.Connectivity.LegalServer;

/// <summary>
/// Endpoint for retrieving grants from Legal Server.
/// Note: This endpoint is read-only.
/// </summary>
public class GrantEndpoint : PageEndpoint<GrantJson>
{
	public override Task<GetPageResponseJson<GrantJson>> GetPageAsync(IQueryParameters Parameters, CancellationToken Token = default)
	{
		// "grant" is the resource path segment passed to the shared paging call.
		return GetPageAsync<GrantJson>("grant", Parameters, Token);
	}
}
