/*
 * Worker query endpoint whose current-user lookup fetches one page and takes its first record.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public class CaseWorkerEndpoint : QueryEndpoint<CaseWorkerJson, string>
{
	public async Task<CaseWorkerJson?> GetCurrentUserAsync(CancellationToken Token = default)
	{
		var Page = await GetPageResponseAsync(Token).DefaultAwait();
		// Yields null if the page or its Data is missing or empty.
		return Page?.Data?.FirstOrDefault();
	}
}
