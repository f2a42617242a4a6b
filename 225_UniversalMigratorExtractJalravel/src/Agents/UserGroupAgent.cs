/*
 * Turns each legacy user group into at most one user category packet, keyed by the converted group
 * id and carrying the group's subject, when the user category flag check passes.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Data;
using UniversalMigrator.Verticals.ContractManagement.Migration;

namespace UniversalMigrator.Extract.Jalravel.Agents;

internal class UserGroupAgent : Agent<UserGroup, Include_Any>
{
	public required Include_UserCategory Include_UserCategory      { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(UserGroup Input, QueryExtractorInputContext InputContext)
	{
		// Uses the same group id conversion as the assignment agent, so membership links match
		// these categories.
		var UserGroupId = ((long?)Input.Id)
				.GetUserGroupId();

		if (FlagOptions.IsEnabled(Include_UserCategory, false))
			yield return new Frame<UserCategoryPacket> { Original = { Id = UserGroupId, Subject = Input.Subject } }
					.Create();
	}
}
