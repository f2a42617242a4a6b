/*
 * Turns each user-category membership record into one packet that links a user to a category, but
 * only when the participating-user include option is enabled. Both ends are looked up by their
 * alternate ids in the injected user and category caches.
 */
namespace UniversalMigrator.Extract.IManage.Agents;

internal class UserCategoryParticipantAgent
: Agent<UserCategoryParticipant, Include_Any>
{
	public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		UserCategoryParticipant Input,
		QueryExtractorInputContext InputContext)
	{
		var Id = AgentHelpers.GetUserCategoryParticipantId((Input.Id));

		if (Include_UserCategoryParticipatingUser.IsEnabled())
		{
			var Participant
				= Users.ById.TryGetValue(Input.User_Id_Alternate);

			var Group
				= Groups.ById.TryGetValue(Input.UserCategory_Id_Alternate);

			// A failed lookup leaves Participant or Group null, and that null id is still passed
			// to the id helpers, so the record is not skipped.
			var ParticipantId = AgentHelpers.GetUserId(Participant?.Id);
			var GroupId = AgentHelpers.GetUserCategoryId(Group?.Id);

			yield return new Frame<UserCategoryParticipatingEntityPacket>()
			{
				Original =
				{
					Id = Id,
					UserCategory =
					{
						Id = GroupId
					},
					Participant =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id = ParticipantId
					}
				},
			}.Create();
		}
	}

	public required AlternateUserCache Users { protected get; init; }
	public required AlternateUserCategoryCache Groups { protected get; init; }
}
