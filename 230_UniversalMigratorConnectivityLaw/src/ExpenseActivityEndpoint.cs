/*
 * Lists all activities of the expense kind by calling the activity search with
 * filter[only]=expense.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class ExpenseActivityEndpoint
	: ListAllEndpoint<ExpenseActivityJson>
{
	public override Task<ImmutableArray<ExpenseActivityJson>> ListAsync(CancellationToken Token = default) => GetJsonListAsync<ExpenseActivityJson>($@"/activities/search?filter[only]=expense", Token);
}
