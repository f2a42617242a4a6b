/*
 * Turns each legacy email row into an email address packet attached to its owning contact. The
 * packet is yielded only when the contact email include option is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.EnterpriseAddressBook.Legacy;

namespace UniversalMigrator.Extract.EnterpriseAddressBook.Agents;

internal class EmailAgent : Agent<Email, Include_Any>
{

	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(Email Input, QueryExtractorInputContext InputContext)
	{

		var Id = $"{Input.Id}";

		if (Include_ContactEmailAddress.IsEnabled())
		{
			// Every address gets the Other location, and WithMeta receives the source row and
			// TargetTimeZone before Create.
			var In = new Frame<EmailAddressPacket>
			{
				Original =
				{
					Id = Id,
					Location = AddressPacketLocation.Other,
					IsPrimary = Input.IsPrimary,
					Value = Input.EmailAddress,
					Parent = PolymorphicIds.FromContact(Id: $"{Input.ContactId}")
				}
			}.WithMeta(Input, TargetTimeZone).Create();

			yield return In;
		}

	}

}
