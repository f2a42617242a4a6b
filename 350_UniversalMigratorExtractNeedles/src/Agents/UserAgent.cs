using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Needles.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Needles.Agents;

/// <summary>
/// Emits one user per staff member when its include is on; an inactive one is kept as archived.
/// </summary>
internal class UserAgent : Agent<User, Include_Any>
{
	public required Include_User Include_User { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		if (Include_User.IsEnabled())
		{
			yield return new Frame<UserPacket>
			{
				Original =
				{
					Id = GetUserId(Input.Id),
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived,
					FullName = Input.FullName,
					Email = Input.Email,
				},
			}.Create();
		}
	}
}
