/*
 * Converts each legacy user record into one user packet, copying its id, user name and email, and
 * yields a single created frame per input.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Proclaim.Agents;

using Legacy = Legacy;
using DS = UniversalMigrator.Agents.Include_User;

internal class UserAgent : Agent<Legacy.User, DS>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.User Input, QueryExtractorInputContext InputContext)
	{
		var Destination = new Frame<UserPacket>();

		// The id is formatted as text through interpolation.
		Destination.Original.Id = $"{Input.Id}";
		Destination.Original.UserName = Input.UserName;
		Destination.Original.Email = Input.Email;

		yield return Destination.Create();

	}
}
