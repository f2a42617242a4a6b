/*
 * Adds Box users to Box groups, one membership per participation packet whose participant is a
 * user. The user id and group id are read from the Users and Groups maps, keyed by the packet's
 * participant id and category id. They are then sent together in one membership-creation request.
 */
#nullable enable
using Box.Sdk.Gen.Managers;
using Box.Sdk.Gen.Schemas;

namespace UniversalMigrator.Inject.Box.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

internal class GroupMembershipAgent : Agent<
	UserCategoryParticipatingEntityPacket,
	GroupMembership,
	Include_UserCategoryParticipatingUser>
{
	public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
	public required Map_Id_To_Result<UserCategoryPacket, string> Groups { protected get; init; }
	/// <summary>
	/// Participants of any other type are dropped here, so only UserPacket participants reach
	/// InjectItemAsync.
	/// </summary>
	protected override IQueryable<Frame<UserCategoryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<UserCategoryParticipatingEntityPacket>> DbSet)
	{
		return base.ActionPlanBuilder_ApplyFilter(DbSet)
			.Where(x => x.Final.Participant.Type == MigrationDbContextTables.UserPacket);
	}
	protected override async Task<GroupMembership?> InjectItemAsync(Frame<UserCategoryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
	{
		// The stored map values become the Box user and group ids in the request body.
		var UserId = StorageAccess.GetOrThrow(Input, Users, x => x.Final.Participant.Id, x => x.Final.Participant.Id);
		var GroupId = StorageAccess.GetOrThrow(Input, Groups, x => x.Final.UserCategory.Id, x => x.Final.UserCategory.Id);
		return await AgentContext.ApiClient.BoxClient.Memberships.CreateGroupMembershipAsync(
			new CreateGroupMembershipRequestBody(
				user: new(UserId),
				group: new(GroupId)
				)
			);
	}
}
