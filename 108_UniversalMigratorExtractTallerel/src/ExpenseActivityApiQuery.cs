/*
 * Streams expense entries for every project in the injected project cache, requesting each
 * project's expense activity in turn and yielding its entries before the next request is made.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class ExpenseActivityApiQuery : ApiQuery<ExpenseEntryJson>
{
	/// <summary>
	/// Gets the project id api cache dependescy.
	/// </summary>
	public required ProjectIdApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<ExpenseEntryJson> GetValuesAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		// Only the grouping key, a project id, is used here; the grouped report items themselves
		// are ignored.
		foreach (IGrouping<long, ProjectReportItemJson> project in Cache.ByIds)
		{
			ImmutableArray<ExpenseEntryJson> entries = await ApiClient.ExpenseActivity.ListAsync(project.Key, Token).DefaultAwait();

			foreach (ExpenseEntryJson entry in entries.EmptyIfNull())
				yield return entry;
		}
	}
}
