using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Juris.Agents;

/// <summary>
/// Each timekeeper becomes a user keyed by its number, which time entries, bill-to attorneys and
/// rate classes name; an inactive one stays inactive.
/// </summary>
internal class UserAgent : Agent<User, Include_User>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		yield return new Frame<UserPacket>
		{
			Original =
			{
				Id = $"{Input.Id}",
				Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
				ReferenceCode = Input.Code,
				FirstName = Input.FirstName,
				MiddleName = Input.MiddleName,
				LastName = Input.LastName,
				Email = Input.EmailAddress,
			},
		}.Create();
	}
}
