/*
 * Lists the members of one group and, through Customize, stamps each returned member with that
 * group's id.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public class ListGroupMembersEndpoint : ListEndpoint<GroupMemberJson>
{
	public required string GroupId { get; init; }

	protected override Task<ImmutableArray<GroupMemberJson>?> FilterInternalAsync(ArgRequest Input, CancellationToken Token)
	{
		string? Url = ApiClient.Shard.ApiHost.AbsoluteUri($"groups/{GroupId}/members", GetIncludes(), Input);
		return GetListAsync<GroupMemberJson>(ApiClient.DefaultSender, Url, Token);
	}

	protected override GroupMemberJson Customize(GroupMemberJson Input)
	{
		// The base customization runs first, then a copy is made with GroupId set, so the base
		// cannot overwrite the id.
		return base.Customize(Input) with { GroupId = GroupId };
	}
}
