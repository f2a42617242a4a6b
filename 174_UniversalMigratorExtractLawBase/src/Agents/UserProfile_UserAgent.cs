/*
 * Turns one legacy user profile record into one user packet and yields it as the only output for
 * that record, so each input produces exactly one packet.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.LawBase.Legacy;

namespace UniversalMigrator.Extract.LawBase.Agents;

internal class UserProfile_UserAgent : Agent<UserProfile_User,Include_User>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(UserProfile_User Input,QueryExtractorInputContext InputContext)
	{
		var Id = UserProfileSourceId(Input.Id);
		// Splits the full name into parts, and the unsplit full name is still kept alongside them
		// on the packet.
		UserPacket.ParseName(Input.FullName,out var FirstName,out var MiddleName,out var LastName);
		var add = new Frame<UserPacket>
		{
			Original =
			{
				Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
				Id = Id,
				FullName = Input.FullName,
				FirstName = FirstName,
				MiddleName = MiddleName,
				LastName = LastName,
				UserName = Input.Login,
				Email = Input.EmailAddresses.Select(x => x.Address).Coalesce(),
			},
		}.Create();
		// Yielding inside the async iterator lets the caller consume the packet as soon as it is
		// built.
		yield return add;
	}
}
