using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

/// <summary>
/// Turns one membership row into the user's participation in its category, under an id made of
/// the category and the user.
/// </summary>
internal class UserCategoryParticipatingUserAgent : Agent<UserCategoryParticipatingUser, Include_Any>
{
	public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(UserCategoryParticipatingUser Input, QueryExtractorInputContext InputContext)
	{
		if (Include_UserCategoryParticipatingUser.IsEnabled())
			yield return new Frame<UserCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = GetUserCategoryParticipatingUserd(Input.Id),
					UserCategory = { Id = GetUserCategoryId(Input.CategoryId) },
					Participant = { Type = MigrationDbContextTables.UserPacket, Id = Input.UserId, Role = Input.ReferenceCode },
				}
			}.CreateIfValid();
	}
}
