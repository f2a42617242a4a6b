/*
 * Turns each legacy user into one user packet, active or inactive by its IsActive flag, with the
 * full name joined from the first and last names.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FenteniaAccounting.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenteniaAccounting.Agents;

internal class UserAgent : Agent<User, Include_User>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync
	(
		User Input,
		QueryExtractorInputContext InputContext
	)
	{
		// Turned into text the same way as the participant ids that MatterAgent emits for
		// UserPacket.
		var Id = $"{Input.Id}";

		yield return new Frame<UserPacket>
		{
			Original =
			{
				Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
				Id = Id,
				ReferenceCode = Input.Initials,
				FullName = UserPacket.JoinName(Input.FirstName, Input.LastName),
				FirstName = Input.FirstName,
				LastName = Input.LastName
			}
		}.Create();
	}
}
