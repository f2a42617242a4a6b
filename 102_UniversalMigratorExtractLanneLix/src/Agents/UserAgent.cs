/*
 * Turns each user in the promoted user cache into a user packet, splitting the name into first,
 * middle and last parts and mapping the active flag to a status.
 */
using App;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LanneLix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LanneLix.Agents;

internal class UserAgent : Agent<User, Include_User>
{
	public required PromotedUserCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		User Input,
		QueryExtractorInputContext InputContext)
	{
		// The middle part may hold several words, which are joined with spaces below.
		var PersonName = Input.Name.Parse().AsPersonName(PersonNameFormats.FirstMiddleLast).GetValue();

		yield return new Frame<UserPacket>()
		{
			Original =
				{
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
					Id = Input.Id ?? StringResources.GetString123(),
					FirstName = PersonName.First,
					MiddleName = PersonName.Middle.JoinSpace(),
					LastName = PersonName.Last,
					Email = Input.Email
				}
		}.Create();
	}

	protected override IAsyncEnumerable<User> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
