/*
 * Gathers the users of every team. Each id from TeamsApiCache.SafeIds becomes a ListUsers query
 * with its thread count set to AgentConcurrency.WebRequests. Their items are then merged
 * concurrently under the same limit. TeamUserApiCache caches the result, and the ByZuid lookup
 * groups it by ZuId.
 */
namespace UniversalMigrator.Common.Zoho;

public class TeamUserApiCache_ByZuid : AsyncLookup<string, Connectivity.Zoho.TeamUserJson, Connectivity.Zoho.TeamUserJson>.FromQuery<TeamUserApiCache>
{
	protected override string GetId(Connectivity.Zoho.TeamUserJson Input)
	{
		// A user without Attributes yields a null key; the `!` only silences the warning.
		return Input.Attributes?.ZuId!;
	}
}

public class TeamUserApiCache : ApiCache<Connectivity.Zoho.TeamUserJson, TeamUserApiQuery>
{
}

public class TeamUserApiQuery : ApiQuery<Connectivity.Zoho.TeamUserJson>
{
	public required TeamsApiCache Cache { protected get; init; }

	protected override IAsyncEnumerable<Connectivity.Zoho.TeamUserJson> GetValuesAsync(ApiQueryContext Context, CancellationToken Token)
	{
		return Cache.SafeIds
			.Select(x => Context.ApiClient.WorkDrive.WithTeamId(x).ListUsers().GetQuery() with { Threads = global::UniversalMigrator.Agents.AgentConcurrency.WebRequests })
			.Select(x => x.AsItems())
			.MergeAsync(() => global::UniversalMigrator.Agents.AgentConcurrency.WebRequests);
	}
}
