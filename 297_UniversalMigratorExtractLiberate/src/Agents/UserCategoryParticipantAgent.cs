/*
 * Turns each user category participant into one participating-entity frame that links its user
 * category to a user, but only while the include option is enabled.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class UserCategoryParticipantAgent: Agent<UserCategoryParticipant, Include_Any>
{
	public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(UserCategoryParticipant Input, QueryExtractorInputContext InputContext)
	{
		var Key = $"{Input.Id}";
		// When the option is disabled the iterator yields nothing, so this participant produces no
		// output.
		if (Include_UserCategoryParticipatingUser.IsEnabled())
		{
			yield return new Frame<UserCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = Key,
					UserCategory = { Id = $"{Input.UserCategoryId}" },
					Participant =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id = GetUserId(Input.UserId),
					},
				},
			}.Create();
		}
	}
}
