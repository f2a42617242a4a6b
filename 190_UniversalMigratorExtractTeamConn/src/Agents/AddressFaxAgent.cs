/*
 * Turns each legacy fax address record into one phone-address packet of kind Fax attached to its
 * contact, and yields nothing when IncludeOption rejects the contact-phone-number option. The type
 * cache supplies the subject and display order, and the contact cache decides whether this fax is
 * the contact's default.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using Frame = UniversalMigrator.Storage.Frame;
using AddressFax = UniversalMigrator.Extract.TeamConnect.Legacy.AddressFax;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

class AddressFaxAgent : Agent<AddressFax, Include_Any>
{
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber
	{
		protected get;
		init;
	}

	public required AddressFaxTypeCache Types
	{
		protected get;
		init;
	}

	public required ContactCache Contacts
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(AddressFax Input, QueryExtractorInputContext InputContext)
	{
		string Id = GetAddressFaxId(Input.Id);
		if (IncludeOption(Include_ContactPhoneNumber))
		{
			string Subject = Storage.AddressPhoneLocationNames.Primary;
			long? DisplayOrder = null;
			// An unknown Type_Id or an unloaded cache leaves the subject at the primary location
			// name and the display order null.
			if (Types.ById?.TryGetValue(Input.Type_Id) is { } FaxType)
			{
				Subject = FaxType.Subject;
				DisplayOrder = FaxType.DisplayOrder;
			}
			Storage.AddressPacketLocation? Location = Storage.AddressPacketLocations.Parse(Subject);
			// Falls back to 0 when the contact map is null, the contact is absent, or it has no
			// default fax. For example, a contact with Default_Fax_Id 42 makes only the fax with
			// Id 42 primary.
			long PrimaryId = Contacts.ById?.TryGetValue(Input.Contact_Id)?.Default_Fax_Id ?? 0;
			bool IsPrimary = Input.Id == PrimaryId;

			Storage.Frame<Storage.PhoneAddressPacket> PhoneAddress = new()
			{
				Original =
				{
					Id = Id,
					Kind = Storage.PhoneAddressPacketKind.Fax,
					DisplayOrder = DisplayOrder,
					Subject = Subject,
					Location = Location ?? default,
					IsPrimary = IsPrimary,
					PhoneNumber = Input.FaxAddressname,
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
