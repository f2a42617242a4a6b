/*
 * Turns cached user records into user packets: the items come straight from the cache, and each
 * record becomes one frame, or none when user output is switched off.
 */
using System.Threading;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Caching;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Valravik.Agents;

internal class UserAgent : Agent<UserGetJson, Include_Any>
{
	public required Include_User Include_User { protected get; init; }
	public required UserGetApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(UserGetJson Input, QueryExtractorInputContext InputContext)
	{
		// A missing Id falls back to the literal text "Id", since nameof yields only the member
		// name.
		string UserId = Input.Id ?? nameof(System.Data.IdRecord<string>.Id);

		// When this is disabled the method yields nothing, so the user is read but dropped.
		if (Include_User.IsEnabled())
		{
			// Inactive users are kept but marked Deleted, the mobile number fills Phone, and the
			// whole input is serialized as the Source content.
			yield return new Frame<UserPacket>
				{
					Original =
					{
						Status = Input.Active ? PacketStatus.Active : PacketStatus.Deleted,
						
						Id = UserId,
						
						FullName = Input.FullName.Coalesce(),
						FirstName = Input.FirstName.Coalesce(),
						MiddleName = Input.MiddleName.Coalesce(),
						LastName = Input.LastName.Coalesce(),
						Email = Input.Email.Coalesce(),
						Phone = Input.MobilePhone.Coalesce()
					},
					
					Source =
					{
						Content = Serialize(Input)
					}
				}.Create();
		}
	}
	protected override IAsyncEnumerable<UserGetJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
