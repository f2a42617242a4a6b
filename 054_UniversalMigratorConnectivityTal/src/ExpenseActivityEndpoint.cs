/*
 * Lists a project's expense entries from the expenses activity data, or returns an empty array
 * when no data item comes back.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

public class ExpenseActivityEndpoint : Endpoint
{
	public async Task<ImmutableArray<ExpenseEntryJson>> ListAsync(
		long ProjectId, CancellationToken Token = default) =>
		(await
			GetDataItemAsync<ExpenseEntryDataJson>(
				$"projects/{ProjectId}/activities/expenses",
				Token)
				.DefaultAwait())
				?.Expenses
		?? [];
}
