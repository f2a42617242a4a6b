/*
 * Converts each legacy group membership into at most one participation packet that links a user
 * category to a user, gated by its own include flag.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Data;
using UniversalMigrator.Verticals.ContractManagement.Migration;

namespace UniversalMigrator.Extract.Jalravel.Agents;

internal class UserGroupAssignmentAgent : Agent<UserGroupAssignment, Include_Any>
{
	public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser        { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(UserGroupAssignment Input, QueryExtractorInputContext InputContext)
	{
		// Both ids go through the conversions the group and user agents use, so the references
		// below match the ids those packets carry.
		var UserGroupId = ((long?)Input.GroupId)
				.GetUserGroupId();
		var UserId = ((long?)Input.UserId)
				.GetUserId();
		// The packet id is built from the converted group and user ids together.
		var Id = Frame.AggregateId(UserGroupId, UserId);

		// The participant is tagged with the user packet table type, so the reference points at
		// user packets.
		if (FlagOptions.IsEnabled(Include_UserCategoryParticipatingUser, false))
			yield return new Frame<UserCategoryParticipatingEntityPacket>
					{
							Original =
							{
									Id = Id,
									UserCategory = { Id = UserGroupId },
									Participant = { Type = MigrationDbContextTables.UserPacket, Id = UserId }
							}
					}
					.Create();
	}
}
