/*
 * Turns each contact postal address record into one postal address packet when the contact postal
 * address include setting is enabled. The address type goes through the picklist lookup, the
 * linked address through the postal address cache, and its country through the country cache and
 * the country picklist. Any of these lookups may find nothing, and most missing text values then
 * become empty strings. Streets and metadata are attached through builder calls before the frame
 * is created.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Extract.MatterSphere.Agents.AgentExtensions;

namespace UniversalMigrator.Extract.MatterSphere.Agents;

internal class ContactPostalAddressAgent : Agent<ContactPostalAddress, Include_Any>
{
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required PicklistItemLookup_ByTypeByCodeByCulture Picklists { protected get; init; }
	public required PostalAddressCache PostalAddresses { protected get; init; }
	public required CountryCache Countries { protected get; init; }

	/// <remarks>
	/// Postal Address (<see cref="ContactPostalAddress"/>)
	/// </remarks>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactPostalAddress Input, QueryExtractorInputContext InputContext)
	{
		string Id = AgentExtensions.GetContactPostalAddressId(Input.Id);

		// When IsEnabled returns false the iterator ends without yielding, so the record produces
		// no packet.
		if (Include_ContactPostalAddress.IsEnabled(Default: false))
		{
			PicklistItem? InfoAddressType = Picklists.GetByIds(PicklistItemTypes.InfoAddressType, Input.InfoAddressTypeId).FirstOrDefault();
			// Location is parsed from the picklist subject first, then from the raw type id, and
			// is Unknown when neither parses.
			AddressPacketLocation Location = AddressPacketLocations.TryParse(InfoAddressType?.Subject) ?? AddressPacketLocations.TryParse(Input.InfoAddressTypeId) ?? AddressPacketLocation.Unknown;
			// A missing address leaves Address null, so city, region, postal code and all three
			// street lines become empty strings.
			PostalAddress? Address = PostalAddresses.ById.TryGetValue(Input.PostalAddressId);

			Country? AddressCountry = Countries.ById.TryGetValue(Address?.CountryId);
			PicklistItem? AddressCountryPicklistItem = Picklists.GetByIds(PicklistItemTypes.Country, AddressCountry?.ReferenceCode).FirstOrDefault();
			// Country text is the first non-blank value of the country picklist subject, the
			// country's reference code and the address's own country name.
			string AddressCountryCoalesced = new string?[] { AddressCountryPicklistItem?.Subject, AddressCountry?.ReferenceCode, Address?.CountryName }.WhereIsNotBlank().Coalesce();
			// Inactive records are still emitted, with status MarkedForDeletion, and the three
			// street lines go through WithStreets rather than the packet initializer.
			yield return
				PostalAddressPackets.WithStreets(
					new Frame<PostalAddressPacket>()
					{
						Original =
						{
							Status = Input.IsActive ? PacketStatus.OK : PacketStatus.MarkedForDeletion,
							Id = Id,
							DisplayOrder = Input.DisplayOrder,
							ReferenceCode = Input.InfoAddressTypeId ?? string.Empty,
							Subject = InfoAddressType?.Subject ?? string.Empty,
							Location = Location,

							City = Address?.City ?? string.Empty,
							Region = Address?.Region ?? string.Empty,
							PostalCode = Address?.PostalCode ?? string.Empty,
							Country = AddressCountryCoalesced ?? string.Empty,

							Parent = PolymorphicIds.FromContact(AgentExtensions.GetContactId(Input.ContactId)),
						},
					},
					[Address?.Street1 ?? string.Empty, Address?.Street2 ?? string.Empty, Address?.Street3 ?? string.Empty])
				.WithMeta(
					Address,
					TargetTimeZone)
				.Create();
		}
	}
}
