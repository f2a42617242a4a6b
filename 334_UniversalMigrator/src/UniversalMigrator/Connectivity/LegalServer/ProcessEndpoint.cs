namespace UniversalMigrator.Connectivity.LegalServer;

/// <summary>
/// Endpoint for retrieving processes from Legal Server.
/// Note: This endpoint is read-only.
/// </summary>
public class ProcessEndpoint : PageEndpoint<ProcessJson>
{
	public override Task<GetPageResponseJson<ProcessJson>> GetPageAsync(IQueryParameters Parameters, CancellationToken Token = default)
	{
		// "process" is the resource path segment passed to the shared paging call.
		return GetPageAsync<ProcessJson>("process", Parameters, Token);
	}
}
