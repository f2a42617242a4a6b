/*
 * Extracts timekeepers as user packets. GetItemsAsync streams the timekeeper cache's safe values,
 * and ConvertItemAsync yields one user frame per timekeeper when the user include is enabled, and
 * nothing otherwise. The email comes straight from the timekeeper record.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.CosmoLex.Agents;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

class UserTimekeeperAgent : Agent<TimeKeeperJson, Include_Any>
{
	public required Include_User Include_User { protected get; init; }
	public required TimeKeeperApiCache Cache { protected get; init; }
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeKeeperJson Input, QueryExtractorInputContext InputContext)
	{
		{
			var UserId    = TimekeeperUserId(Input.Id);	

			if (Include_User.IsEnabled())
			{
				string? FirstName = null;
				string? MiddleName = null;
				string? LastName = null;

				// The name parts are split from the timekeeper's own name. FullName falls back to
				// an empty string when Name is null.
				UserPacket.ParseName(Input.Name, out FirstName, out MiddleName, out LastName);

				// Inactive timekeepers are emitted as Terminated rather than skipped. The raw
				// record is serialized as source content.
				var Response = new Frame<UserPacket>
				{
					Original =
					{
						Status          = Input.Active ? PacketStatus.Normal : PacketStatus.Terminated,
						Id              = UserId,
						ReferenceCode   = Input.Initials ?? "",

						FullName    = Input.Name ?? "",
						FirstName   = FirstName,
						MiddleName  = MiddleName,
						LastName    = LastName,
						Email       = Input.EmailAddress ?? "",
					},
					Source =
					{
						Content = Serialize(Input),
					},
				}.
				Create();

				yield return Response;
			}
		}
	}
	protected override IAsyncEnumerable<TimeKeeperJson> GetItemsAsync(CancellationToken Token)
		=> Cache.SafeValues.ToAsyncEnumerable();
}
