/*
 * Turns each postal address into a contact postal address packet when Include_ContactPostalAddress
 * is enabled, parented to the contact id derived from the address's contact id.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

internal class PostalAddressAgent	: Agent<PostalAddress, Include_Any>
{
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PostalAddress Input, QueryExtractorInputContext InputContext)
	{
		var postalAddressId = GetPostalAddressId(Input.Id);
		// Status follows IsActive; Street1, Street2 and DX are handed to WithStreets as street
		// lines, and CreateIfValid decides whether the packet is emitted.
		if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
		{
			yield return
				PostalAddressPackets.WithStreets(
					new Frame<PostalAddressPacket>
					{
						Original =
						{
							Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived,
							Id = postalAddressId,
							Subject = Input.Subject,
							City = Input.City,
							PostalCode = Input.PostalCode,
							County = Input.County,
							Country = Input.Country,
							Parent = PolymorphicIds.FromContact(GetContactId(Input.ContactId))
						}
					},
					[Input.Street1, Input.Street2, Input.DX])
				.CreateIfValid();
		}
	}
}
