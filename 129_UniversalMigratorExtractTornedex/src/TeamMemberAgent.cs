/*
 * Maps each team-membership JSON item to one packet when the participating-user include is
 * enabled. The packet links a user category, keyed by the coalesced team id, to a participant
 * keyed by the system user id, and it carries the serialized input and view URL.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

internal class TeamMemberAgent
	: QueryAgent<TeamMemberJson, Include_Any>
{
	public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser
	{
		protected get;
		init;
	}


	protected override async IAsyncEnumerable<object> ConvertItemAsync(TeamMemberJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		string id = Input.Id ?? MigrationUserStringService.Generated;

		if (Include_UserCategoryParticipatingUser.IsEnabled())
		{
			// The participant's type is fixed to the user packet table, and only its id comes from
			// SystemUserId. Unlike the team and task packets, this packet skips WithMeta.
			yield return new Frame<UserCategoryParticipatingEntityPacket>()
			{
				Source =
				{
					Content	= Serialize(Input),
					View_Url = GetViewUrl(Input)
				},
				Original =
				{
					Id = id,
					UserCategory =
					{
						Id = Input.TeamId.Coalesce()
					},
					Participant =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id = Input.SystemUserId.Coalesce()
					}
				}
			}
			.Create()
			;

			yield break;
		}
	}
}
