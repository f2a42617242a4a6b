/*
 * Turns cached contact postal-address records into postal-address packets, one frame per record
 * while the postal include flag is on. Input.Type feeds both the packet's subject and its parsed
 * location. The two address lines become the street list, and the full record is serialized into
 * the frame's source content.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Caching;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.Valravik.Agents;

class ContactPostalAdressAgent : Agent<PostalAddressJson, Include_Any>
{
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required NamePostalAddressApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PostalAddressJson Input, QueryExtractorInputContext InputContext)
	{
		// The Id check happens before the include check, so a missing Id fails the item even when
		// postal addresses are excluded.
		string id = Input.Id ?? throw new ArgumentNullException();

		if (Include_ContactPostalAddress.IsEnabled())
			yield return new Frame<PostalAddressPacket>
			{
				Original = new()
				{
					Id = id,
					Subject = Input.Type.Coalesce(),
					Location = AddressPacketLocations.Parse(Input.Type, null),
					IsPrimary = Input.Default,
					AttentionTo = Input.Company.Coalesce(),
					City = Input.City.Coalesce(),
					Region = Input.State.Coalesce(),
					PostalCode = Input.ZipCode.Coalesce(),
					Country = Input.Country.Coalesce(),
					Parent = PolymorphicIds.FromContact(Input.NameId.Coalesce()),
				},
				Source = { Content = Serialize(Input) }
			}.WithStreets([Input.Address1.Coalesce(), Input.Address2.Coalesce()]).Create();
	}

	/// <summary>
	/// The items are the injected query itself, so the base class enumerates it directly and the
	/// token is not handed to it.
	/// </summary>
	protected override IAsyncEnumerable<PostalAddressJson> GetItemsAsync(CancellationToken Token) => Cache;
}
