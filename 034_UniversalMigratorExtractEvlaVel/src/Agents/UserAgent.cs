/*
 * Maps one legacy user row to a user packet, splitting the full name into first, middle and last
 * parts while also keeping the full name as given.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.EvlaVel.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.EvlaVel.Agents;

class UserAgent : Agent<User, Include_User>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
	{
		var id = Input.Id ?? MigratorStatics.NewLocalIdentifier().ToString();

		UserPacket.ParseName(Input.FullName, out var FirstName, out var MiddleName, out var LastName);

		yield return
			new Frame<UserPacket>
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted,
					Id = id,
					ReferenceCode = Input.DisplayNumber,
					FullName = Input.FullName,
					FirstName = FirstName,
					MiddleName = MiddleName,
					LastName = LastName,
					UserName = Input.Username,
					Email = Input.Email,
					Fax = Input.Fax,
					Phone = Input.Phone1,
				}
			}
			.Create();
	}
}
