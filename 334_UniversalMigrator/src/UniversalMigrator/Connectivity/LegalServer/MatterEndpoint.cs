namespace UniversalMigrator.Connectivity.LegalServer;

/// <summary>
/// Endpoint for retrieving matters from Legal Server.
/// Note: This endpoint is read-only.
/// </summary>
public class MatterEndpoint : PageEndpoint<MatterJson>
{
	public override Task<GetPageResponseJson<MatterJson>> GetPageAsync(IQueryParameters Parameters, CancellationToken Token = default)
	{
		// "matter" is the resource path segment passed to the shared paging call.
		return GetPageAsync<MatterJson>("matter", Parameters, Token);
	}
}
