/*
 * Turns each cached legacy user into a packet linking that user, as participant, to the user
 * category matching its display number. GetItemsAsync supplies users from the cache, and
 * ConvertItemAsync yields at most one frame per user.
 */
namespace UniversalMigrator.Extract.Dravonix.Agents;

internal class UserCategoryParticipatingUserAgent
	: Agent<Legacy.User, UniversalMigrator.Agents.Include_Any>
{
	public required UniversalMigrator.Agents.Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }
	public required Caching.UserCache Cache { protected get; init; }
	public required Caching.UserCategoryCache_ByDisplayNumber UserCategories { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		Legacy.User Input,
		UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		// The user id serves as both the packet id and the participant id.
		var ParticipantId = $"{Input.Id}";

		// skip entirely if we're not including this relationship
		if (Include_UserCategoryParticipatingUser.IsEnabled() == false)
		{yield break;}

		// lookup the usercategory by display number 
		var UserCategoryId = UserCategories.ByIds[Input.UserCategoryDisplayNumber].FirstOrDefault()?.Id;

		// When no category matches, UserCategoryId is null and its interpolated id below is empty
		// text.
		var Frame = new Storage.Frame<Storage.UserCategoryParticipatingEntityPacket>()
		{
			Original = {
				Id = ParticipantId,

				UserCategory = { Id = $"{UserCategoryId}" },

				Participant = { Type = Storage.MigrationDbContextTables.UserPacket, Id = ParticipantId },
			}
		};

		// A null result from CreateIfValid drops this user without output.
		if (Frame.CreateIfValid() is { } F)
		{yield return F;}
	}

	protected override IAsyncEnumerable<Legacy.User> GetItemsAsync(
		CancellationToken Token)
		=> Cache;
}
