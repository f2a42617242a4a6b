/*
 * Converts each legacy user into a single UserPacket, or yields nothing when the user include is
 * off, which is its default.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class UserAgent : Agent<User, Include_Any>
{
	public required Include_User Include_User { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		var Id = GetUserId(Input.Id);

		if (Include_User.IsEnabled(Default: false))
		{
			// Splits FullName into first, middle and last parts for the packet.
			UserPacket.ParseName(Input.FullName, out var FirstName, out var MiddleName, out var LastName);

			// IsActive selects Active or Inactive, RowId becomes the reference code, and creator
			// and updater ids map to users through FromUser.
			var Packet = new UserPacket
			{
				Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
				Id = Id,
				ReferenceCode = Input.RowId,
				FullName = Input.FullName,
				FirstName = FirstName,
				MiddleName = MiddleName,
				LastName = LastName,
				Email = Input.Email,

				Created =
					{
						By = PolymorphicIds.FromUser(Input.Created_By),
					},
				Updated =
					{
						By = PolymorphicIds.FromUser(Input.Updated_By),
					},
			}.Create();
			yield return Packet;
		}
	}
}
