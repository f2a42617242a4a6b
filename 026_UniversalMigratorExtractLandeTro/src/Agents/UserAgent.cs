/*
 * Reads users from the shared UserCache and turns each one into a UserPacket, but only when the
 * user include switch is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LandeTro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LandeTro.Agents;

internal class UserAgent : Agent<User, Include_Any>
{
	public required Include_User Include_User { protected get; init; }

	public required UserCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		var UserId = GetUserId(Input.Id);

		if (Include_User.IsEnabled(false))
		{
			// The packet's own parser splits FullName into first, middle and last parts.
			UserPacket.ParseName(Input.FullName, out string FirstName, out string MiddleName, out string LastName);

			// Disabled users become closed packets and enabled users become open packets, so the
			// packet status follows the account state.
			yield return new Frame<UserPacket>
			{
				Original =
				{
					Status = Input.IsEnabled ? PacketStatus.Open : PacketStatus.Closed,
					Id = UserId,
					ReferenceCode = Input.ReferenceCode,
					FirstName = FirstName,
					MiddleName = MiddleName,
					LastName = LastName
				}
			}.Create();
		}
	}

	protected override IAsyncEnumerable<User> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
