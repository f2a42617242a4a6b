/*
 * Converts each legacy postal address into a PostalAddressPacket frame, but only when contact
 * postal addresses are included; otherwise the item yields nothing. Address fields are copied
 * across, the location text is parsed, the parent is set to the owning contact, and the updater is
 * resolved through the user-name cache.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RalteFen.Agents;

sealed class PostalAddressAgent : Agent<PostalAddress, Include_Any> {
	public required Include_ContactPostalAddress Include_ContactPostalAddress {
		protected get;
		init;
	}
	public required UserCache_ByUserName UserCache {
		protected get;
		init;
	}
    protected override async IAsyncEnumerable<object> ConvertItemAsync(PostalAddress Input, QueryExtractorInputContext InputContext) {
		var id = GetPostalAddressId(Input.Id);
		if (Include_ContactPostalAddress.IsEnabled()) {
			var location = AddressPacketLocations.Parse(Input.Location);
			var frame = new Frame<PostalAddressPacket>();
			frame.Original.Id = id;
			frame.Original.Location = location;
			frame.Original.City = Input.City;
			frame.Original.Region = Input.Region;
			frame.Original.PostalCode = Input.PostalCode;
			frame.Original.Country = Input.Country;
			frame.Original.Parent = PolymorphicIds.FromContact(GetContactId(Input.ContactId));
			frame.Original.Updated.By = PolymorphicIds.FromUser(GetUserId_ByUserName(UserCache, Input.UpdatedBy_Username));
			// The single street value is wrapped as a one-element street list, and meta fields use
			// the target time zone.
			yield return frame
				.WithStreets([Input.Street])
				.WithMeta(Input, TargetTimeZone)
				.CreateIfValid();
		}
	}
}
