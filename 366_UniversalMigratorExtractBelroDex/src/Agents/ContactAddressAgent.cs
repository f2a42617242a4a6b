/*
 * Turns each legacy Address row into at most one packet attached to its contact. The address type
 * description decides whether the row becomes an email address or a phone number. Each kind is
 * emitted only when its include option is enabled.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelroDex.Legacy;
using UniversalMigrator.Storage;





namespace UniversalMigrator.Extract.BelroDex.Agents;

internal class ContactAddressAgent : Agent<Address, Include_Any>
{
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required AddressTypeCache AddressTypes { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Address Input, QueryExtractorInputContext InputContext)
	{
		string Id = $"{Input.Id}";
		string ContactId = $"{Input.ContactId}";
		// A missing or unknown type Id falls back to "Primary", which then feeds both the location
		// parse and the email test below.
		string AddressTypeDescription = AddressTypes.ById.TryGetValue(Input.AddressTypeId)?.Subject ?? "Primary";
		AddressPacketLocation AddressType = AddressPacketLocations.Parse(AddressTypeDescription);
		// Any description containing "Email" takes this branch. When email output is disabled, the
		// row yields nothing rather than falling through to phone.
		if (AddressTypeDescription.AsText().Contains("Email"))
		{
			if (Include_ContactEmailAddress.IsEnabled())
			{
				var Item = new
				{
					Id = Id,
					DisplayOrder = Input.DisplayOrder,
					Subject = AddressTypeDescription,
					Location = AddressType,
					IsPrimary = Input.IsPrimary,
					Value = Input.Value,
					Parent = PolymorphicIds.FromContact(ContactId)
				}.CreateIfValid<EmailAddressPacket>();
				yield return Item;
			}
		}
		else
		{
			if (Include_ContactPhoneNumber.IsEnabled())
			{
				PhoneAddressPacketKind Kind = PhoneAddressPacketKinds.Parse(AddressTypeDescription);
				var Item = new
				{
					Id = Id,
					Kind = Kind,
					DisplayOrder = Input.DisplayOrder,
					Subject = AddressTypeDescription,
					Location = AddressType,
					IsPrimary = Input.IsPrimary,
					PhoneNumber = Input.Value,
					Parent = PolymorphicIds.FromContact(ContactId)
				}.CreateIfValid<PhoneAddressPacket>();
				yield return Item;
			}
		}
	}
}
