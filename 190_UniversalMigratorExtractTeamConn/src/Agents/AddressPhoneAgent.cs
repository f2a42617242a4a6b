/*
 * Turns each legacy phone address record into one phone-address packet of kind Phone under its
 * contact, and yields nothing unless IncludeOption accepts the contact-phone-number option. This
 * mirrors the fax conversion, but uses the phone type cache, the contact's default phone id and
 * the record's PhoneNumber field.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using Frame = UniversalMigrator.Storage.Frame;
using AddressPhone = UniversalMigrator.Extract.TeamConnect.Legacy.AddressPhone;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

class AddressPhoneAgent : Agent<AddressPhone, Include_Any>
{
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber
	{
		protected get;
		init;
	}

	public required AddressPhoneTypeCache Types
	{
		protected get;
		init;
	}

	public required ContactCache Contacts
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(AddressPhone Input, QueryExtractorInputContext InputContext)
	{
		string Id = GetAddressPhoneId(Input.Id);
		if (IncludeOption(Include_ContactPhoneNumber))
		{
			string Subject = Storage.AddressPhoneLocationNames.Primary;
			long? DisplayOrder = null;
			// With no matching type, the subject stays the primary location name and the display
			// order stays null.
			if (Types.ById?.TryGetValue(Input.Type_Id) is { } PhoneType)
			{
				Subject = PhoneType.Subject;
				DisplayOrder = PhoneType.DisplayOrder;
			}
			// If the subject cannot be parsed, the packet falls back to the default location
			// value.
			Storage.AddressPacketLocation? Location = Storage.AddressPacketLocations.Parse(Subject);
			// A missing contact map, contact or default phone id yields 0. For example, with
			// Default_Phone_Id 7, only the record with Id 7 is flagged primary.
			long PrimaryId = Contacts.ById?.TryGetValue(Input.Contact_Id)?.Default_Phone_Id ?? 0;
			bool IsPrimary = Input.Id == PrimaryId;

			Storage.Frame<Storage.PhoneAddressPacket> PhoneAddress = new()
			{
				Original =
				{
					Id = Id,
					Kind = Storage.PhoneAddressPacketKind.Phone,
					DisplayOrder = DisplayOrder,
					Subject = Subject,
					Location = Location ?? default,
					IsPrimary = IsPrimary,
					PhoneNumber = Input.PhoneNumber,
					Parent = Storage.PolymorphicIds.FromContact(GetContactId(Input.Contact_Id))
				},
				Source =
				{
					Content = SerializeToString(Input)
				}
			};

			object? Item = PhoneAddress.CreateIfValid();
			yield return Item;
		}
	}
}
