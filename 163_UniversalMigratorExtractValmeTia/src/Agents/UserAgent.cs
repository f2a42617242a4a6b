using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeTia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeTia.Agents;

/// <summary>
/// Turns one login account into a user; a deleted account is kept, out of use.
/// </summary>
internal class UserAgent : Agent<User, Include_Any>
{
	public required Include_User Include_User { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		string Id = Input.Id ?? throw Assert.Failure();

		if (!Include_User.IsEnabled())
		{
			yield break;
		}

		yield return new Frame<UserPacket>
		{
			Original =
			{
				Id = Id,
				Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived,
				UserName = Input.UserName,
				Password = Input.Password,
			}
		}.Create();
	}
}
