using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

/// <summary>
/// Converts one postal address row into a postal address of its contact. A row repeats for each
/// role of the contact, so the id carries the contact's id as well.
/// </summary>
internal class ContactPostalAgent : Agent<ContactPostal, Include_Any>
{
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(ContactPostal Input, QueryExtractorInputContext InputContext)
	{
		string ContactId = GetContactId(Input.ContactId, Input.ContactKind);

		if (Include_ContactPostalAddress.IsEnabled())
			yield return new Frame<PostalAddressPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(ContactId, $"{Input.Id}"),
					Location = Input.IsResidence ? AddressPacketLocation.Home : AddressPacketLocations.Parse(Input.PostalKind),
					IsPrimary = Input.IsPrimary,
					Street1 = Input.Address_1 ?? string.Empty,
					Street2 = Input.Address_2 ?? string.Empty,
					Street3 = Input.Address_3 ?? string.Empty,
					City = Input.City ?? string.Empty,
					Region = Input.Region ?? string.Empty,
					PostalCode = Input.Zip ?? string.Empty,
					County = Input.County ?? string.Empty,
					Country = Input.Country ?? string.Empty,
					Parent = PolymorphicIds.FromContact(ContactId),
				}
			}.WithMeta(Input, TargetTimeZone).CreateIfValid();
	}
}
