/*
 * Lists the groups that match the caller's filter arguments, always sending the default group
 * includes with them.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public class GroupListEndpoint : ListEndpoint<GroupJson>
{
	protected override ArgRequest GetIncludes()
	{
		return DefaultIncludes.Group;
	}

	protected override Task<ImmutableArray<GroupJson>?> FilterInternalAsync(ArgRequest Input, CancellationToken Token)
	{
		string? Url = ApiClient.Shard.ApiHost.AbsoluteUri("groups", GetIncludes(), Input);
		// Uses DefaultSender500, not the DefaultSender that the item and member endpoints use.
		return GetListAsync<GroupJson>(ApiClient.DefaultSender500, Url, Token);
	}
}
