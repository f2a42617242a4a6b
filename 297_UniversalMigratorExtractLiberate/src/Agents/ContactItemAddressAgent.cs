/*
 * Turns one legacy contact item address into at most one address packet attached to its contact,
 * choosing phone, email or web by the kind of its cached item address type. Each packet kind also
 * has its own include switch, and an address whose type is missing from the cache yields nothing.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Liberate.Agents;

internal class ContactItemAddressAgent : Agent<ContactItemAddress, Include_Any>
{
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
	public required ItemAddressTypeCache Types { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactItemAddress Input, QueryExtractorInputContext InputContext)
	{
		var Id = GetContactItemAddressId(Input.Id);
		// A type id missing from the cache leaves Type null, so all three kind flags below come
		// out false.
		var Type = Types.ById.TryGetValue(Input.ItemAddressTypeId);
		// Phone and Fax share one packet type, and the Kind switch below tells them apart.
		var IsPhoneNumber = Type?.Kind is ItemAddressKind.Phone or ItemAddressKind.Fax;
		var IsEmailAddress = Type?.Kind is ItemAddressKind.Email;
		var IsWebAddress = Type?.Kind is ItemAddressKind.WebAddress;
		var ContactId = GetContactId(Input.ContactId);
		var ParentTable = MigrationDbContextTables.ContactPacket;
		// The non-blank entries of DisplayValue and RawValue, listed in that order, are coalesced
		// into the one stored value.
		var Value = (new[] { Input.DisplayValue, Input.RawValue }).WhereIsNotBlank().Coalesce();
		var Subject = Type?.Subject ?? "";
		// Location is parsed from the type's subject, which is null when the type is unknown,
		// while Subject falls back to an empty string.
		var Location = AddressPacketLocations.Parse(Type?.Subject);

		if (Include_ContactPhoneNumber.IsEnabled() && IsPhoneNumber)
			yield return new Frame<PhoneAddressPacket>
			{
				Original =
				{
					Id = Id,
					Kind = Type?.Kind switch
					{
						ItemAddressKind.Phone => PhoneAddressPacketKind.Phone,
						ItemAddressKind.Fax => PhoneAddressPacketKind.Fax,
						_ => PhoneAddressPacketKind.Unspecified
					},
					Subject = Subject,
					Location = Location,
					PhoneNumber = Value,
					Parent = PolymorphicIds.From(ContactId, ParentTable)
				}
			}.Create();

		// The kind flags exclude each other, so only one of these three blocks can run for a given
		// input.
		if (Include_ContactEmailAddress.IsEnabled() && IsEmailAddress)
			yield return new Frame<EmailAddressPacket>
			{
				Original =
				{
					Id = Id,
					Subject = Subject,
					Location = Location,
					Value = Value,
					Parent = PolymorphicIds.From(ContactId, ParentTable)
				}
			}.Create();

		if (Include_ContactWebAddress.IsEnabled() && IsWebAddress)
			yield return new Frame<WebAddressPacket>
			{
				Original =
				{
					Id = Id,
					Subject = Subject,
					Location = Location,
					Value = Value,
					Parent = PolymorphicIds.From(ContactId, ParentTable)
				}
			}.Create();
	}
}
