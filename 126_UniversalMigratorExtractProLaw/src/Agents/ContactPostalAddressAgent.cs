using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.ProLaw.Agents;

/// <summary>
/// Turns each postal address row into a postal address of its contact; the mailing address is the
/// primary one.
/// </summary>
internal class ContactPostalAddressAgent : Agent<ContactPostalAddress, Include_ContactPostalAddress> {
	protected override async IAsyncEnumerable<object?> ConvertItemAsync(ContactPostalAddress Input, QueryExtractorInputContext InputContext) {
		yield return new Frame<PostalAddressPacket> {
			Original = {
				Id = Input.Id,
				Subject = Input.Type,
				Location = AddressPacketLocations.Parse(Input.Type),
				IsPrimary = Input.IsMailing,
				City = Input.City,
				Region = Input.State,
				PostalCode = Input.Zip,
				Country = Input.Country,
				Parent = PolymorphicIds.FromContact(Input.ContactId),
			},
		}.WithStreets(Input.Lines).CreateIfValid();
	}
}
