/*
 * Expands one legacy postal address into a postal address packet for each contact linked to it
 * through the cache keyed by postal address id. Street, city and postal code come from the shared
 * address, while id, display order and parent come from each link, so several contacts can receive
 * the same address. Type, county and country names are resolved through caches, with blanks when
 * an id is missing.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Liberate.Agents;

internal class ContactPostalAddressAgent : Agent<PostalAddress, Include_Any>
{
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required CountyCache Counties { protected get; init; }
	public required CountryCache Countries { protected get; init; }
	public required ContactPostalAddressCache_ByPostalAddressId Addresses { protected get; init; }
	public required PostalAddressTypeCache AddressTypes { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PostalAddress Group, QueryExtractorInputContext InputContext)
	{
		foreach (var Input in Addresses.ByIds[Group.Id])
		{
			var Id = GetContactPostalAddressId(Input.Id);
			var ContactId = GetContactId(Input.ContactId);
			var ParentTable = MigrationDbContextTables.ContactPacket;

			// The include switch is checked inside the loop, so when it is off the links are
			// walked but nothing is yielded.
			if (Include_ContactPostalAddress.IsEnabled())
			{
				var StreetAddressType = AddressTypes.ById.TryGetValue(Group.PostalAddressTypeId)?.Subject ?? "";
				var StreetAddressLocation = AddressPacketLocations.Parse(StreetAddressType);
				var County = Counties.ById.TryGetValue(Group.CountyId);
				var Country = Countries.ById.TryGetValue(Group.CountryId);
				var County2 = County?.Subject ?? "";
				// The country's subject is listed ahead of the county's country code when
				// coalescing, and blank values are dropped first.
				var Country2 = (new[] { Country?.Subject, County?.CountryCode }).WhereIsNotBlank().Coalesce();
				// AttentionTo lists the company name first, then SAO, then PAO, with blank entries
				// skipped.
				var AttentionTo = (new[] { Group.CompanyName, Group.SAO, Group.PAO }).WhereIsNotBlank().Coalesce();

				yield return new Frame<PostalAddressPacket>
				{
					Original =
					{
						Id = Id,
						DisplayOrder = Input.DisplayOrder,
						Subject = StreetAddressType,
						Location = StreetAddressLocation,
						AttentionTo = AttentionTo,
						City = Group.City,
						PostalCode = Group.PostalCode,
						County = County2,
						Country = Country2,
						Parent = PolymorphicIds.From(ContactId, ParentTable)
					}
				}.WithStreets([Group.Street]).CreateIfValid();
			}
		}
	}
}
