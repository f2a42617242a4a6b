/*
 * Turns each fee earner record into a user packet, yielded only while the Include_User flag is
 * enabled, so fee earners are carried over as users.
 */
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Storage;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Liberate.Agents;

class FeeEarnerAgent : 
	Agent<FeeEarner, Include_Any>
{
	public required Include_User Include_User
	{ protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(FeeEarner Input, QueryExtractorInputContext InputContext)
	{
		// MatterAgent also uses the fee-earner id mapping for the originating attorney
		// participant, so those participants point at the users yielded here.
		var Id = GetFeeEarnerId(Input.Id);

		if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_User))
		{
			var User = new Frame<UserPacket>
			{
				Original =
				{
					Id = Id,
					Prefix = Input.Prefix,
					FirstName = Input.FirstName,
					LastName = Input.LastName,
					Email = Input.Email,
					Fax = Input.Fax,
					Phone = Input.PhoneNumber,
				},
			}.Create();
			yield return User;
		}
	}
}
