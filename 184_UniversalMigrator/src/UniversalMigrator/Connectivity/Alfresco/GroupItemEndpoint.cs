/*
 * Fetches a single group by id through the default sender, requesting the default group include
 * set that GetIncludes returns.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public class GroupItemEndpoint : ItemEndpoint<GroupJson>
{
	protected override ArgRequest GetIncludes()
	{
		return DefaultIncludes.Group;
	}

	protected override Task<GroupJson> GetInternalAsync(string Id, CancellationToken Token)
	{
		string? Url = ApiClient.Shard.ApiHost.AbsoluteUri($"groups/{Id}", GetIncludes());
		return GetEntryAsync<GroupJson>(ApiClient.DefaultSender, Url, Token);
	}
}
