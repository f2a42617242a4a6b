using System;
using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MatterSphere.Agents;

#region Agents

/// <summary>
/// Turns one team membership into a single user-category participation record linking the member's
/// user to the team's category.
/// </summary>
internal class TeamMembershipAgent : Agent<TeamMembership, Include_Any>
{
	public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TeamMembership Input, QueryExtractorInputContext InputContext)
	{
		// The membership id is the record id; the referenced user category is the team's.
		string UserCategoryParticipatingEntityPacketId = AgentExtensions.GetTeamMembershipId(Input.Id);

		if (Include_UserCategoryParticipatingUser.IsEnabled())
		{
			var Target = new Frame<UserCategoryParticipatingEntityPacket>(
				new UserCategoryParticipatingEntityPacket()
				{
					Id = UserCategoryParticipatingEntityPacketId,

					UserCategory = new() { Id = AgentExtensions.GetTeamId(Input.TeamId) },

					Participant = new()
					{
						Type = MigrationDbContextTables.UserPacket,
						Id = AgentExtensions.GetUserId(Input.UserId)
					}
				}
			)
			.Create();

			yield return Target;

			// Exactly one record is produced per membership.
			yield break;
		}
	}
}

#endregion
