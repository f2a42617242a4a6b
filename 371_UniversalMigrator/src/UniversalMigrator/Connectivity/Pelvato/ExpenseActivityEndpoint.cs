using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// Expense activities come from the sync-style REST feed, one page per call, resumed from the last
/// sync marker, as time activities do.
/// </summary>
public class ExpenseActivityEndpoint : SyncEndpoint<ExpenseActivityJson>
{
	public override Task<ImmutableArray<ExpenseActivityJson>?> GetPageAsync(string? SbSyncValue = null, CancellationToken Token = default)
	{
		string uri = SinceUri(ExpenseActivityUris.ExpenseActivitiesUri(), SbSyncValue);
		return AcceptJsonAsync<ImmutableArray<ExpenseActivityJson>?>(ApiClient.DefaultSender, uri, Token);
	}
}
