/*
 * Turns cached contact phone records into phone-number packets. Records stream from the injected
 * query, and each one yields one frame while the phone-number include flag is on. Otherwise it
 * yields nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.Valravik.Caching;


namespace UniversalMigrator.Extract.Valravik.Agents;

class ContactPhoneAdressAgent : Agent<PhoneAddressJson, Include_Any>
{
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required NamePhoneAddressApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PhoneAddressJson Input, QueryExtractorInputContext InputContext)
	{
		// The Id check runs before the flag check, so a record with no Id fails even when phone
		// numbers are excluded. Because this is an async iterator, the throw surfaces on the first
		// MoveNextAsync call.
		string id = Input.Id ?? throw new ArgumentNullException();

		if (Include_ContactPhoneNumber.IsEnabled())
			yield return new Frame<PhoneAddressPacket>
			{
				Original = new()
				{
					Id = id,
					PhoneNumber = new[] { Input.FormatNumber, Input.Number }.WhereIsNotBlank().Coalesce(),
					Extension = Input.Extension.Coalesce(),
					Parent = PolymorphicIds.FromContact(Input.NameId.Coalesce()),
				},
				Source = { Content = Serialize(Input)}
			}.Create();
	}

	protected override IAsyncEnumerable<PhoneAddressJson> GetItemsAsync(CancellationToken Token) => Cache;
}
