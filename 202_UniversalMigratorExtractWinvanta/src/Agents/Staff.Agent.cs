/*
 * Turns one legacy staff row into a user packet copying its reference code, name, user name, email
 * and phone. Each input yields at most one item, and only while the user include switch is
 * enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Winvantage.Agents;

using Legacy = UniversalMigrator.Extract.Winvantage.Legacy;

class StaffAgent : Agent<Legacy.Staff, Include_Any>
{
	public required Include_User Include_User { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Staff Input, QueryExtractorInputContext InputContext)
	{
		object?					Output	= null;

		if (Include_User.IsEnabled() == true)
		{
			string				Id			= $"{Input.Id}";

			Frame<UserPacket> Staff	= new();

			// The packet id combines the row id with NameType rather than using the row id alone.
			Staff.Original.Id			= Frame.AggregateId(Id, Input.NameType);
			Staff.Original.ReferenceCode= Input.ReferenceCode;
			Staff.Original.FullName		= Input.FullName;
			Staff.Original.UserName		= Input.UserName;
			Staff.Original.Email		= Input.Email;
			Staff.Original.Phone		= Input.Phone;
			// Create is used here, not CreateIfValid.
			Output						= Staff.Create();
		}

		if (Output is not null)
		{
			yield return Output;
		}
	}
}
