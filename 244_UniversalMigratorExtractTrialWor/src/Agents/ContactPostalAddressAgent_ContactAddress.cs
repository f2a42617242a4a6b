using UniversalMigrator.Extract.TrialWorks.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

/// <summary>
/// Turns each postal address row of a contact into a postal address of that contact. A contact
/// with several rows gets several addresses, each keyed by its own row id.
/// </summary>
internal class ContactPostalAddressAgent_ContactAddress : Agent<ContactAddress_ContactPostalAddress, Include_ContactPostalAddress>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactAddress_ContactPostalAddress Input, QueryExtractorInputContext InputContext)
	{
		// Blank lines are dropped, as for the addresses the contact rows carry themselves.
		var AddressStreets = Input.Address_Lines.SplitLine(StringSplitOptions.RemoveEmptyEntries);

		yield return new Frame<PostalAddressPacket>
		{
			Original =
			{
				Id = Frame.AggregateId(Id_Contact_Contacts(Input.ContactId), $"{Input.Id}"),
				Subject = Input.Label,
				City = Input.Address_City,
				Region = Input.Address_Region,
				PostalCode = Input.Address_PostalCode,
				Parent = PolymorphicIds.From(Id_Contact_Contacts(Input.ContactId), MigrationDbContextTables.ContactPacket),
			},
		}
		.WithStreets([.. AddressStreets.Take(4)])
		.CreateIfValid();
	}
}
