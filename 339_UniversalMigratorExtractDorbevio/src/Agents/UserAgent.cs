/*
 * Turns each legacy user into exactly one user packet, copying only its id and user name.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dorbevio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dorbevio.Agents
{
	internal class UserAgent : Agent<Legacy.User, UniversalMigrator.Agents.Include_User>
	{
		protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.User Input, QueryExtractorInputContext InputContext)
		{
			{
				// The id is formatted into a string, so numeric legacy ids become text keys.
				Frame<UserPacket> Output = new()
				{
					Original =
					{
						Id = $"{Input.Id}",
						UserName = Input.UserName,
					}
				};
				yield return Output.Create();
			}
		}
	}
}
