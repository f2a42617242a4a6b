namespace UniversalMigrator.Connectivity.LegalServer;

/// <summary>
/// Endpoint for retrieving notes from Legal Server.
/// Note: This endpoint is read-only.
/// </summary>
public class NoteEndpoint : PageEndpoint<NoteJson>
{
	public override Task<GetPageResponseJson<NoteJson>> GetPageAsync(IQueryParameters Parameters, CancellationToken Token = default)
	{
		// "note" is the resource path segment passed to the shared paging call.
		return GetPageAsync<NoteJson>("note", Parameters, Token);
	}
}
