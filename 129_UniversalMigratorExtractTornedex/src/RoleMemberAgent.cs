/*
 * Yields one membership link per role-member row when its option is on. The role's id names the
 * user category, and the system user's id names the participating user.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

/// <summary>
/// Links each user to the user category of a role it holds (see RoleAgent).
/// </summary>
internal class RoleMemberAgent : QueryAgent<RoleMemberJson, Include_Any>
{
	public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(RoleMemberJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		if (Include_UserCategoryParticipatingUser.IsEnabled())
		{
			// The link's category id is the raw role id, matching the ids RoleAgent gives its
			// categories. Rows without an id share UnknownId.
			yield return new Frame<UserCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = Input.Id ?? UnknownId,
					UserCategory = { Id = Input.RoleId.Coalesce() },
					Participant = { Type = MigrationDbContextTables.UserPacket, Id = Input.SystemUserId.Coalesce() },
				},
				Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) },
			}.CreateIfValid();
		}
	}
}
