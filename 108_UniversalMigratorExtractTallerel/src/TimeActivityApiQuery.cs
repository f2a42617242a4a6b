/*
 * Streams time entries project by project from the injected project cache, awaiting one time
 * activity request per grouping and yielding its entries lazily as the caller enumerates.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class TimeActivityApiQuery : ApiQuery<TimeEntryJson>
{
	/// <summary>
	/// Gets the project id api cache dependescy.
	/// </summary>
	public required ProjectIdApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<TimeEntryJson> GetValuesAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		foreach (IGrouping<long, ProjectReportItemJson> project in Cache.ByIds)
		{
			// Through EnumeratorCancellation, a token the caller passes to WithCancellation
			// arrives here as Token and so cancels this request too.
			ImmutableArray<TimeEntryJson> entries = await ApiClient.TimeActivity.ListAsync(project.Key, Token).DefaultAwait();

			foreach (TimeEntryJson entry in entries.EmptyIfNull())
				yield return entry;
		}
	}
}
