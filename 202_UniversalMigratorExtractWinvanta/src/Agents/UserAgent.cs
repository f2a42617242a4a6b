using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Winvantage.Agents;

using Legacy = UniversalMigrator.Extract.Winvantage.Legacy;

/// <summary>
/// Emits one user per legacy login when the user option is on; a user who is not logged in is
/// kept, archived. The id is the login's id, as the other agents' user lookups give it.
/// </summary>
class UserAgent : Agent<Legacy.User, Include_Any>
{
	public required Include_User Include_User { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.User Input, QueryExtractorInputContext InputContext)
	{
		if (Include_User.IsEnabled() == true)
		{
			Frame<UserPacket> User = new();

			User.Original.Id			= $"{Input.Id}";
			User.Original.Status		= Input.IsActive ? PacketStatus.Active : PacketStatus.Archived;
			User.Original.ReferenceCode	= Input.ReferenceCode;
			User.Original.UserName		= Input.UserName;
			User.Source.Content			= SerializeToString(Input);

			yield return User.Create();
		}
	}
}
