/*
 * Converts one Tornedex contact row into a stream of frames. The contact comes first, then its
 * e-mail, phone, postal and web addresses, note, employer link and custom field values, in that
 * order. Nothing is produced until the caller enumerates, and a disabled kind yields nothing.
 * Every frame is keyed on the row's id: children get aggregate ids of that id and a subject, so
 * the same row gives the same ids on every run. Custom field values come first from a fixed list
 * of built-in fields and then from the cached definitions.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Tornedex.Caching;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

/// <summary>
/// Turns each contact row into a person contact with its e-mail, phone, postal and web addresses,
/// note, employer link and custom field values, each kind under its own option; the children point
/// at the contact even when the contact itself is not included.
/// </summary>
internal class ContactAgent : QueryAgent<ContactJson, Include_Any>
{
	/// <summary>
	/// Gates only the contact frame itself; the child kinds follow their own options whatever this
	/// one says.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	/// <summary>
	/// CreateCustomFieldValuesAsync reads this cache's Values after the fixed fields. Because the
	/// cache is shared, a row gets whatever definitions it holds at the moment that row is
	/// converted.
	/// </summary>
	public required ContactCustomFieldDefinitionCache CustomFieldDefinitions { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		// A row without an id falls back to UnknownId. Every frame built from that row is then
		// keyed on the shared fallback, including aggregate ids such as UnknownId plus "email1".
		var Id = Input.Id ?? UnknownId;
		// The parent type of every child, and the table prefix of the built-in custom field
		// definition ids.
		var ParentType = MigrationDbContextTables.ContactPacket;

		if (Include_Contact.IsEnabled())
		{
			// The contact is always a person. The client number becomes the reference code and the
			// salutation the prefix, and the raw row is kept as serialized source content with its
			// view link. This frame goes through Create, where the children use CreateIfValid.
			yield return new Frame<ContactPacket>
			{
				Original =
				{
					Id = Id,
					Kind = ContactPacketKind.Person,
					ReferenceCode = Input.Curo_ClientNumber.Coalesce(),
					FullName = Input.FullName.Coalesce(),
					Prefix = Input.Salutation.Coalesce(),
					FirstName = Input.FirstName.Coalesce(),
					MiddleName = Input.MiddleName.Coalesce(),
					LastName = Input.LastName.Coalesce(),
					Suffix = Input.Suffix.Coalesce(),
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			}.WithMeta(Input).Create();
		}

		// The three e-mail slots map by position to subjects email1 to email3, so EmailAddress2
		// always becomes email2 even when EmailAddress1 is empty.
		if (Include_ContactEmailAddress.IsEnabled())
		{
			foreach (var Child in ContactChildFrames.Emails(Id, Input.EmailAddress1, Input.EmailAddress2, Input.EmailAddress3))
			{
				yield return Child;
			}
		}

		// Each tuple is subject, value, location, kind and display order. The subject is also the
		// id suffix, so it must stay unique per contact. For example, Address2_Telephone3 gets
		// order 23 and the id of the contact id plus "address2_phone3".
		if (Include_ContactPhoneNumber.IsEnabled())
		{
			// The tens digit of the order is the address the number belongs to (1 to 3), the units
			// digit its line; the contact's own numbers come first with order 0.
			foreach (var Child in ContactChildFrames.Phones(Id,
				("mobile", Input.MobilePhone, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Phone, 0),
				("pager", Input.Pager, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Pager, 0),
				("business_phone", Input.Telephone1, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 0),
				("home_phone", Input.Telephone2, AddressPacketLocation.Home, PhoneAddressPacketKind.Phone, 0),
				("other_phone", Input.Telephone3, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 0),
				("business_fax", Input.Fax, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 0),
				("address1_fax", Input.Address1_Fax, AddressPacketLocation.Other, PhoneAddressPacketKind.Fax, 10),
				("address1_phone1", Input.Address1_Telephone1, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 11),
				("address1_phone2", Input.Address1_Telephone2, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 12),
				("address1_phone3", Input.Address1_Telephone3, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 13),
				("address2_fax", Input.Address2_Fax, AddressPacketLocation.Other, PhoneAddressPacketKind.Fax, 20),
				("address2_phone1", Input.Address2_Telephone1, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 21),
				("address2_phone2", Input.Address2_Telephone2, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 22),
				("address2_phone3", Input.Address2_Telephone3, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 23),
				("address3_fax", Input.Address3_Fax, AddressPacketLocation.Other, PhoneAddressPacketKind.Fax, 30),
				("address3_phone1", Input.Address3_Telephone1, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 31),
				("address3_phone2", Input.Address3_Telephone2, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 32),
				("address3_phone3", Input.Address3_Telephone3, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 33)))
			{
				yield return Child;
			}
		}

		// The three address blocks become address1 to address3 by position. Each tuple's fields
		// must stay in the order street 1 to 3, city, state or province, county, postal code and
		// country, matching the tuple that PostalAddresses declares.
		if (Include_ContactPostalAddress.IsEnabled())
		{
			foreach (var Child in ContactChildFrames.PostalAddresses(Id,
				(Input.Address1_Line1, Input.Address1_Line2, Input.Address1_Line3, Input.Address1_City, Input.Address1_StateOrProvince, Input.Address1_County, Input.Address1_PostalCode, Input.Address1_Country),
				(Input.Address2_Line1, Input.Address2_Line2, Input.Address2_Line3, Input.Address2_City, Input.Address2_StateOrProvince, Input.Address2_County, Input.Address2_PostalCode, Input.Address2_Country),
				(Input.Address3_Line1, Input.Address3_Line2, Input.Address3_Line3, Input.Address3_City, Input.Address3_StateOrProvince, Input.Address3_County, Input.Address3_PostalCode, Input.Address3_Country)))
			{
				yield return Child;
			}
		}

		// The web site becomes subject "website" at work, and the FTP site becomes "ftp" under
		// other.
		if (Include_ContactWebAddress.IsEnabled())
		{
			foreach (var Child in ContactChildFrames.WebAddresses(Id, Input.WebSiteUrl, Input.FtpSiteUrl))
			{
				yield return Child;
			}
		}

		// Yields at most one note per contact, taken from the description under the fixed suffix
		// "description".
		if (Include_ContactNote.IsEnabled())
		{
			yield return ContactChildFrames.Note(Id, Input.Description);
		}

		// The link is built only when GetTableType maps the parent customer's type to the contact
		// table; any other parent type yields no employer link. The fixed "employer" suffix allows
		// one such link per contact.
		if (Include_ContactRelatedContact.IsEnabled() && GetTableType(Input.ParentCustomer_Type) == MigrationDbContextTables.ContactPacket)
		{
			// The employer (the contact's parent customer) is the parent, this contact the child with
			// its job title as its role.
			yield return new Frame<ContactRelatedEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(Id, "employer"),
					Parent = { Type = ParentType, Id = Input.ParentCustomer_Id.Coalesce(), Kind = ContactRelatedEntityPacketKind.Employer },
					Child = { Type = ParentType, Id = Id, Kind = ContactRelatedEntityPacketKind.Employee, Role = Input.JobTitle.Coalesce() },
				},
			}.CreateIfValid();
		}

		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// The fields StaticDataAgent defines for contacts; gender and marital status are presets
			// of the choice lists (see GenderPicklistAgent and MaritalStatusPicklistAgent).
			foreach (var (Name, Value) in new[]
			{
				(CustomFieldDefinitionPacketNames.Assistant_Name, CustomFieldValuePacket.StringValue(Input.AssistantName)),
				(CustomFieldDefinitionPacketNames.Children_Names, CustomFieldValuePacket.StringValue(Input.ChildrensNames)),
				(CustomFieldDefinitionPacketNames.Children_Total, CustomFieldValuePacket.StringValue(Input.NumberOfChildren)),
				(CustomFieldDefinitionPacketNames.Death_Date, CustomFieldValuePacket.StringValue(Input.Curo_DoD)),
				(CustomFieldDefinitionPacketNames.Employee_IdentificationNumber, CustomFieldValuePacket.StringValue(Input.EmployeeId)),
				(CustomFieldDefinitionPacketNames.Employer_IdentificationNumber, CustomFieldValuePacket.StringValue(Input.Curo_Ein)),
				(CustomFieldDefinitionPacketNames.Gender, GetGenderId(Input.Gender_Id)),
				(CustomFieldDefinitionPacketNames.Job_Title, CustomFieldValuePacket.StringValue(Input.JobTitle)),
				(CustomFieldDefinitionPacketNames.Manager_Name, CustomFieldValuePacket.StringValue(Input.ManagerName)),
				(CustomFieldDefinitionPacketNames.Marriage_Status, GetMaritalStatusId(Input.MaritalStatus_Id)),
				(CustomFieldDefinitionPacketNames.Name_Nickname, CustomFieldValuePacket.StringValue(Input.NickName)),
				(CustomFieldDefinitionPacketNames.ReferredBy, GetTableType(Input.Curo_ReferredBy_Type) == ParentType ? Input.Curo_ReferredBy_Id.Coalesce() : UnknownString),
				(CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldValuePacket.StringValue(Input.Curo_Ssn)),
				(CustomFieldDefinitionPacketNames.Spouse_Name, CustomFieldValuePacket.StringValue(Input.SpousesName)),
				(CustomFieldDefinitionPacketNames.Tax_IdentificationNumber, CustomFieldValuePacket.StringValue(Input.GovernmentId)),
			})
			{
				// A value's id pairs the contact id with the field name, while its definition id
				// pairs the contact table with that name. Every contact's Job_Title value
				// therefore points at the one contact-table definition. ReferredBy keeps the
				// referrer's id only when the referrer is itself a contact; otherwise it is
				// UnknownString.
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, Name),
						Value = Value,
						Parent = PolymorphicIds.From(Id, ParentType),
						CustomFieldDefinition = { Id = Frame.AggregateId(ParentType, Name) },
					},
				}.CreateIfValid();
			}

			// Next, each definition currently in the cache contributes through
			// CreateCustomFieldValuesAsync with this contact's id and table, and its frames are
			// passed on one at a time as they arrive.
			await foreach (var Value in CreateCustomFieldValuesAsync(true, ParentType, Id, CustomFieldDefinitions.Values, Input).DefaultAwait())
			{
				yield return Value;
			}
		}
	}
}
