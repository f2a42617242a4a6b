/*
 * Reads users from the default API client's user list and turns each into a storage user frame.
 * GetItemsAsync yields the listed users one at a time, and ConvertItemAsync maps each one to a
 * UserPacket.
 */
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Leap;
using UniversalMigrator.Storage;
using UserJson = UniversalMigrator.Connectivity.Leap.UserJson;
using UserPacket = UniversalMigrator.Storage.UserPacket;
using Include_User = UniversalMigrator.Agents.Include_User;


namespace UniversalMigrator.Extract.Leap.Agents
{
	class UserAgent : Agent<
		UserJson,
		Include_User
	>
	{
		protected override async System.Collections.Generic.IAsyncEnumerable<object> ConvertItemAsync(
			UserJson Input,
			QueryExtractorInputContext InputContext
		)
		{
			var outputFrame = new Frame<UserPacket>
			{
				Original =
				{
					Status = Input.EnableLogin ? PacketStatus.Default : PacketStatus.Disabled,
					Id = Input.Guid,
					ReferenceCode = Input.Initials,
					FirstName = Input.FirstName,
					MiddleName = Input.MiddleName,
					LastName = Input.LastName,
					UserName = Input.Email,
					Email = Input.Email,
					Phone = Input.Phone
				},
			};

			// Each input user yields exactly one output object, the frame's created result.
			yield return outputFrame.Create();
		}

		protected override async System.Collections.Generic.IAsyncEnumerable<UserJson> GetItemsAsync(
			System.Threading.CancellationToken Token
		)
		{
			// When there is no default client, or the list call returns null, the sequence ends
			// empty.
			if(
				ApiClients.DefaultClient is { } Client &&
				(
					await Client.Users_List()
						.DefaultAwait() is { } Enumerable
				)
			)
			{
				var enumerator = Enumerable.GetEnumerator();

				while(enumerator.MoveNext())
				{
					var current = enumerator.Current;

					yield return current;
				}
			}
		}
	}
}
