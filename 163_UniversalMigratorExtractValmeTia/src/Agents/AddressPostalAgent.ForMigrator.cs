/*
 * Turns one postal address record into postal address packets, one for each contact link cached
 * under that address id, but only when the contact postal address include is enabled. Each packet
 * takes its type text from the address type cache and its location from parsing that text. City,
 * region, postal code, country and the three street lines come from the address itself, and the
 * linked contact becomes the parent.
 */
using JetBrains.Annotations;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeTia.Caching;
using UniversalMigrator.Extract.ValmeTia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeTia.Agents;

internal class AddressPostalAgent : Agent<AddressPostal, Include_Any>
{
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required AddressPostalTypeCache AddressTypes { protected get; init; }
	public required AddressPostalContact_RelateCache_ByAddressId AddressesToContacts { protected get; init; }

	[MustDisposeResource]
	protected override async IAsyncEnumerable<object> ConvertItemAsync(AddressPostal Input, QueryExtractorInputContext InputContext)
	{
		if (Include_ContactPostalAddress.IsEnabled())
			foreach (AddressPostalContact_Relate Line in AddressesToContacts.ByIds[Input.Id])
			{
				string ContactId = Line.ContactId;

				// If the link's type id is not in the type cache, UnilateralWorkaround.Explode is
				// called instead of using a subject.
				string AddressType = (
					AddressTypes.ById.TryGetValue(Line.AddressTypeId)
				)?.Subject ?? UnilateralWorkaround.Explode<string>();

				AddressPacketLocation AddressLocation = AddressPacketLocations.Parse(AddressType);

				bool IsPrimary = Line.IsPrimary;

				yield return new Frame<PostalAddressPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(Line.Id.Item1, Line.Id.Item2, Line.Id.Item3),
						Subject  = AddressType,
						Location = AddressLocation,
						IsPrimary = IsPrimary,

						City   = Input.City,
						Region  = Input.County,
						PostalCode  = Input.PostalCode,
						Country = Input.Country,
						Parent = PolymorphicIds.FromContact(ContactId),
					},
				}.WithStreets(
					[
						Input.Address_Line1, Input.Address_Line2, Input.Address_Line3
					]
				).Create();
			}
	}
}
