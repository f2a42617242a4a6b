/*
 * Turns each membership from GroupMembershipCache into a frame that links a user category to a
 * user participant, but only when that link type is included. The category id reuses the group-id
 * mapping, and the user id is resolved from the membership's user sub through
 * GroupUserCache_BySub.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

class GroupMembershipAgent
	:   Agent<GroupMembershipJson, Include_Any>
{
	public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

	public required GroupMembershipCache Cache { protected get; init; }
	/// <summary>
	/// Lookup handed to GetUserId_FromSub so that a membership's user sub becomes a user id.
	/// </summary>
	public required GroupUserCache_BySub GroupUserCache_BySub { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync (GroupMembershipJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		// The id is keyed on the pair of group id and user sub.
		var id = GetGroupMembershipId(Input.GroupId, Input.UserSub);

		// The participant type is fixed to the user table, so every emitted link points at a user
		// packet.
		if(Include_UserCategoryParticipatingUser.IsEnabled())
			yield return new Frame<UserCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = id,
					UserCategory = { Id = GetGroupId(Input.GroupId) },
					Participant =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id = GetUserId_FromSub(Input.UserSub, GroupUserCache_BySub)!,
					},
				},

				Source =
				{
					Content = SerializeToString(Input),
					View_Url = GetViewUrl(Input)
				}

			}.Create();
	}

	protected override IAsyncEnumerable<GroupMembershipJson> GetItemsAsync (CancellationToken Token)
		=> Cache;
}
