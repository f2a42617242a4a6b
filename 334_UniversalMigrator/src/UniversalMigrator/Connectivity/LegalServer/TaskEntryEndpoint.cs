namespace UniversalMigrator.Connectivity.LegalServer;

/// <summary>
/// Endpoint for retrieving task entries from Legal Server.
/// Note: This endpoint is read-only.
/// </summary>
public class TaskEntryEndpoint : PageEndpoint<TaskEntryJson>
{
	/// <summary>
	/// The path is "taskentry" in one word, not the class name with a separator.
	/// </summary>
	public override Task<GetPageResponseJson<TaskEntryJson>> GetPageAsync(IQueryParameters Parameters, CancellationToken Token = default)
	{
		return GetPageAsync<TaskEntryJson>("taskentry", Parameters, Token);
	}
}
