/*
 * Converts each account row into a sequence of frames, each block gated by its own include option
 * so any mix can be turned off. Frames built here carry the account id with the contact table as
 * parent, so they point at the contact whether or not its packet is emitted. E-mail, phone,
 * postal, web and note frames come from the shared ContactChildFrames helpers. The remaining
 * custom field values come from CreateCustomFieldValuesAsync over the cached definitions.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Tornedex.Caching;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

/// <summary>
/// Turns each account row into an organization contact with its e-mail, phone, postal and web
/// addresses, note, primary point of contact and custom field values, each kind under its own
/// option.
/// </summary>
internal class AccountAgent : QueryAgent<AccountJson, Include_Any>
{
	/// <summary>
	/// Every option gates one block of ConvertItemAsync; since each is required, it must be set
	/// when the agent is created.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
	public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	/// <summary>
	/// Its Values feed the custom field step at the end.
	/// </summary>
	public required AccountCustomFieldDefinitionCache CustomFieldDefinitions { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(AccountJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		// A row without an id falls back to UnknownId, so all such rows share one id and every key
		// built from it.
		var Id = Input.Id ?? UnknownId;
		var ParentType = MigrationDbContextTables.ContactPacket;

		if (Include_Contact.IsEnabled())
		{
			// An account is always a company; the whole row is serialized as source content beside
			// its view URL.
			yield return new Frame<ContactPacket>
			{
				Original =
				{
					Id = Id,
					Kind = ContactPacketKind.Company,
					ReferenceCode = Input.AccountNumber.Coalesce(),
					FullName = Input.Name.Coalesce(),
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			}.WithMeta(Input).Create();
		}

		if (Include_ContactEmailAddress.IsEnabled())
		{
			// The three e-mail columns go to the shared helper in this order.
			foreach (var Child in ContactChildFrames.Emails(Id, Input.EmailAddress1, Input.EmailAddress2, Input.EmailAddress3))
			{
				yield return Child;
			}
		}

		// Each tuple gives a column name, then the value, location, kind and order; e.g.
		// address2_phone1 is Other with order 21, while the three main phones and the main fax are
		// Work with order 0.
		if (Include_ContactPhoneNumber.IsEnabled())
		{
			// As for contacts: the tens digit of the order is the address, the units digit the line.
			foreach (var Child in ContactChildFrames.Phones(Id,
				("phone1", Input.Telephone1, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 0),
				("phone2", Input.Telephone2, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 0),
				("phone3", Input.Telephone3, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 0),
				("fax", Input.Fax, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 0),
				("address1_fax", Input.Address1_Fax, AddressPacketLocation.Other, PhoneAddressPacketKind.Fax, 10),
				("address1_phone1", Input.Address1_Telephone1, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 11),
				("address1_phone2", Input.Address1_Telephone2, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 12),
				("address1_phone3", Input.Address1_Telephone3, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 13),
				("address2_fax", Input.Address2_Fax, AddressPacketLocation.Other, PhoneAddressPacketKind.Fax, 20),
				("address2_phone1", Input.Address2_Telephone1, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 21),
				("address2_phone2", Input.Address2_Telephone2, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 22),
				("address2_phone3", Input.Address2_Telephone3, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 23)))
			{
				yield return Child;
			}
		}

		if (Include_ContactPostalAddress.IsEnabled())
		{
			foreach (var Child in ContactChildFrames.PostalAddresses(Id,
				(Input.Address1_Line1, Input.Address1_Line2, Input.Address1_Line3, Input.Address1_City, Input.Address1_StateOrProvince, Input.Address1_County, Input.Address1_PostalCode, Input.Address1_Country),
				(Input.Address2_Line1, Input.Address2_Line2, Input.Address2_Line3, Input.Address2_City, Input.Address2_StateOrProvince, Input.Address2_County, Input.Address2_PostalCode, Input.Address2_Country)))
			{
				yield return Child;
			}
		}

		if (Include_ContactWebAddress.IsEnabled())
		{
			foreach (var Child in ContactChildFrames.WebAddresses(Id, Input.WebSiteUrl, Input.FtpSiteUrl))
			{
				yield return Child;
			}
		}

		if (Include_ContactSocialAddress.IsEnabled())
		{
			// The Twitter id becomes an X address keyed as the account id plus twitter.
			yield return new Frame<SocialAddressPacket>
			{
				Original = { Id = Frame.AggregateId(Id, "twitter"), Platform = SocialAddressPacketPlatforms.X, Alias = Input.PrimaryTwitterId.Coalesce(), Parent = PolymorphicIds.From(Id, ParentType) },
			}.CreateIfValid();
		}

		if (Include_ContactNote.IsEnabled())
		{
			yield return ContactChildFrames.Note(Id, Input.Description);
		}

		// The point-of-contact frame is written only when the primary contact's type maps to the
		// contact table; for any other type it is skipped, but the remaining custom field values
		// are still yielded.
		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// The primary contact is the value of the point-of-contact field StaticDataAgent defines.
			if (GetTableType(Input.PrimaryContact_Type) == ParentType)
			{
				// Its definition id joins the contact table with the field name, so it is the same
				// for every account, while its own id joins the account id with that name.
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, CustomFieldDefinitionPacketNames.PrimaryPointOfContact),
						Value = Input.PrimaryContact_Id.Coalesce(),
						Parent = PolymorphicIds.From(Id, ParentType),
						CustomFieldDefinition = { Id = Frame.AggregateId(ParentType, CustomFieldDefinitionPacketNames.PrimaryPointOfContact) },
					},
				}.CreateIfValid();
			}

			// Runs last, so each value follows every other frame of this account.
			await foreach (var Value in CreateCustomFieldValuesAsync(true, ParentType, Id, CustomFieldDefinitions.Values, Input).DefaultAwait())
			{
				yield return Value;
			}
		}
	}
}
