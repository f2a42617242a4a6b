namespace UniversalMigrator.Connectivity.LegalServer;

/// <summary>
/// Endpoint for retrieving users from Legal Server.
/// Note: This endpoint is read-only.
/// </summary>
public class UserEndpoint : PageEndpoint<UserJson>
{
	public override Task<GetPageResponseJson<UserJson>> GetPageAsync(IQueryParameters Parameters, CancellationToken Token = default)
	{
		// This path is plural, unlike the other singular resource names.
		return GetPageAsync<UserJson>("users", Parameters, Token);
	}

	/// <summary>
	/// Returns the first record of the query, or null when the query yields none.
	/// </summary>
	public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default)
	{
		return await GetQueryAsync()
			.FirstOrDefaultAsync(Token);
	}
}
