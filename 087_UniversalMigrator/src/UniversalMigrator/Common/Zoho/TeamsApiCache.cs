/*
 * Lists the default user's teams with a single GetAllAsync call and yields them one by one.
 */
namespace UniversalMigrator.Common.Zoho;

public class TeamsApiCache : ApiCache<Connectivity.Zoho.TeamJson, TeamsApiQuery>
{
}

public class TeamsApiQuery : ApiQuery<Connectivity.Zoho.TeamJson>
{
	protected override async IAsyncEnumerable<Connectivity.Zoho.TeamJson> GetValuesAsync(ApiQueryContext Context, CancellationToken Token)
	{
		ImmutableArray<Connectivity.Zoho.TeamJson>? Teams = await Context.ApiClient.WorkDrive.WithUserId(Context.ApiUserId).ListTeams().GetAllAsync(Token);

		// A null result from GetAllAsync yields no teams.
		foreach (Connectivity.Zoho.TeamJson Team in Teams.EmptyIfNull())
		{
			yield return Team;
		}
	}
}
