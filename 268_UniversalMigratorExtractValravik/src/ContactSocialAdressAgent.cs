/*
 * Turns cached contact online-account records into social-address packets, one frame per record
 * while the social include flag is on. Input.AccountType drives both the subject and the parsed
 * location. The account category title becomes the platform, and a missing category or title
 * aborts the item.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.Valravik.Caching;


namespace UniversalMigrator.Extract.Valravik.Agents;

class ContactSocialAdressAgent : Agent<SocialAddressJson, Include_Any>
{
	public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }
	public required NameSocialAddressApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(SocialAddressJson Input, QueryExtractorInputContext InputContext)
	{
		// Because this is an async iterator, this throw and the Platform throw below occur during
		// enumeration, not when the method is called.
		string id = Input.Id ?? throw new ArgumentNullException();

		if (Include_ContactSocialAddress.IsEnabled())
			yield return new Frame<SocialAddressPacket>
			{
				Original = new()
				{
					Id = id,
					Subject = Input.AccountType.Coalesce(),
					Location = AddressPacketLocations.Parse(Input.AccountType, null),
					Alias = Input.Account.Coalesce(),
					Platform = Input.OnlineAccountCategory?.Title ?? throw new ArgumentNullException(),
					Parent = PolymorphicIds.FromContact(Input.NameId.Coalesce()),
				},
				Source = { Content = Serialize(Input) }
			}.Create();
	}

	protected override IAsyncEnumerable<SocialAddressJson> GetItemsAsync(CancellationToken Token) => Cache;
}
