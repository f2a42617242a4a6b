/*
 * Stage endpoint that keeps the base URL building and paging but reads list responses through
 * GetListAsync instead of GetResponseListAsync.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Keap;

public class StageEndpoint
	: JsonEndpoint<StageJson>
{
	protected override string GetFragment() => a.p.hw();
	protected override async Task<ImmutableArray<StageJson>> ListAsync(
		string Url, CancellationToken token = default)
	{
		return await this.GetListAsync<StageJson>(Url, token).DefaultAwait();
	}
}
