/*
 * Turns each cached contact postal address record into one postal-address packet attached to its
 * contact. The address purpose is resolved through the picklist cache, and its text is parsed into
 * a location. Items come straight from the injected cache, and each input yields exactly one
 * frame.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ActCrm.Legacy;
using UniversalMigrator.Storage;
using PostalAddressPacket = UniversalMigrator.Storage.PostalAddressPacket;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class ContactPostalAddressAgent : Agent<ContactPostalAddress, Include_ContactPostalAddress>
{
	public required ContactPostalAddressCache Cache { protected get; init; }
	public required PicklistItemCache PicklistItems { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactPostalAddress Input, QueryExtractorInputContext InputContext)
	{
		// A type id with no picklist entry falls back to an empty purpose name, which is still
		// given to the location parser and stored as the subject.
		var purposeName = PicklistItems.ById.TryGetValue(Input.TypeId)?.Subject ?? "";
		var location = AddressPacketLocations.Parse(purposeName);
		var contactId = GetContactId(Input.CompanyId, Input.PersonId);
		var contactTable = MigrationDbContextTables.ContactPacket;
		// The three street lines are passed to the helper separately from the other address
		// fields.
		var x = PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket> {
			Original = {
				Id = GetId(Input.Id),
				Subject = purposeName,
				Location = location,
				City = Input.City,
				Region = Input.Region,
				PostalCode = Input.PostalCode,
				Country = Input.Country,
				Parent = PolymorphicIds.From(contactId, contactTable)
			}
		}, [Input.Street1, Input.Street2, Input.Street3]).Create();
		yield return x;
	}

	protected override IAsyncEnumerable<ContactPostalAddress> GetItemsAsync(CancellationToken Token) => Cache;
}
