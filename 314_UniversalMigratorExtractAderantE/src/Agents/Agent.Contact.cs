/*
 * Converts each contact read from the ContactCache into a stream of migration packets: one contact
 * packet, up to five email addresses, one category link per flag that is set, two phone numbers
 * and, when person details exist, a set of custom field values. Each of these groups is produced
 * only when its matching Include_ setting is enabled. Person details and client links are looked
 * up by contact id in injected caches. Every child packet id is built from the contact id plus a
 * fixed name suffix, and each child points back to the contact through the contact packet table
 * type.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

using ContactCategoryParticipatingEntityFrame = Frame<ContactCategoryParticipatingEntityPacket>;
using ContactPacketFrame = Frame<ContactPacket>;
using CustomFieldValueFrame = Frame<CustomFieldValuePacket>;
using EmailAddressFrame = Frame<EmailAddressPacket>;
using PhoneAddressFrame = Frame<PhoneAddressPacket>;

internal class ContactAgent
	: Agent<Contact, Include_Any>
{
	/// <summary>
	/// Each Include_ property gates one packet group in ConvertItemAsync.
	/// </summary>
	public required Include_Contact? Include_Contact { protected get; init; }
	public required Include_ContactEmailAddress? Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactCategory? Include_ContactCategory { protected get; init; }
	public required Include_ContactCustomFieldValue? Include_ContactCustomFieldValue { protected get; init; }
	public required Include_ContactPhoneNumber? Include_ContactPhoneNumber { protected get; init; }
	public required ContactCache Cache { protected get; init; }
	public required ClientCache_ByContactId ClientsByContact { protected get; init; }
	public required PersonContactDetailsCache PersonDetails { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
	{
		// The string form of the contact id is the parent id of every child packet and the prefix
		// of every child id.
		var ContactId = $"{Input.Id}";
		var ContactType = MigrationDbContextTables.ContactPacket;

		// May be null, as the ?. uses below show; in that case names fall back to NotAvailable,
		// phone numbers become NotAvailable and no custom field values are produced.
		var PersonDetails = this.PersonDetails.ById.TryGetValue(Input.Id);
		if (Include_Contact.IsEnabled())
		{
			// The reference code comes from the first client linked to this contact; it is
			// NotAvailable when there is no first entry or that entry has no display number.
			var ReferenceCode = ClientsByContact.ByIds[Input.Id].FirstOrDefault()?.DisplayNumber ?? NotAvailable;
			var FirstName = Input.FirstName;
			var MiddleName = Input.MiddleName;
			var LastName = Input.LastName;
			var FullName = Input.FullName;
			var Title = PersonDetails?.Title ?? NotAvailable;
			var Prefix = PersonDetails?.Prefix ?? NotAvailable;
			var NameSuffix = PersonDetails?.Suffix ?? NotAvailable;

			ContactPacketKind ContactKind;
			if (!Input.IsPerson)
			{
				ContactKind = ContactPacketKind.Organization;
				// An organization with a blank full name gets one rebuilt from whichever of its
				// first, middle and last names are not blank.
				if (FullName.IsBlank())
					FullName = new[] { FirstName, MiddleName, LastName }.WhereIsNotBlank().JoinSpace(1);

				// These fields apply only to people, so they are cleared for organizations even
				// when person details were found.
				Title = NotAvailable;
				Prefix = NotAvailable;
				NameSuffix = NotAvailable;
			}
			else
			{
				ContactKind = ContactPacketKind.Person;
			}

			// The contact packet is built with Create, while each child packet below goes through
			// CreateIfValid.
			yield return new ContactPacketFrame
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive
				   ,Id = ContactId
				   ,Kind = ContactKind
				   ,ReferenceCode = ReferenceCode
				   ,FullName = FullName
				   ,Prefix = Prefix
				   ,FirstName = FirstName
				   ,MiddleName = MiddleName
				   ,LastName = LastName
				   ,Suffix = NameSuffix
				   ,Title = Title
				   ,Updated =
					{
						At = Input.Updated_At
					}
				}
			}.Create();
		}

		// There are five fixed email slots with display orders 1 to 5. The slot name is the id
		// suffix, so a given slot keeps the same id on every run; an empty address is left for
		// CreateIfValid to handle.
		if (Include_ContactEmailAddress.IsEnabled())
			foreach (var (Suffix, Address, DisplayOrder) in new[]
				{
					(ContactEmailAddressPacketNames.Internet_Addr, Input.Internet_Addr, 1)
				   ,(ContactEmailAddressPacketNames.Email_Org, Input.Email_Org, 2)
				   ,(ContactEmailAddressPacketNames.Email_Other, Input.Email_Other, 3)
				   ,(ContactEmailAddressPacketNames.Internet_Addr_Person, Input.Internet_Addr_Person, 4)
				   ,(ContactEmailAddressPacketNames.Internet_Addr_Other, Input.Internet_Addr_Other, 5)
				})
			{
				yield return new EmailAddressFrame
				{
					Original =
					{
						Id = Frame.AggregateId(ContactId, Suffix)
					   ,DisplayOrder = DisplayOrder
					   ,Location = AddressPacketLocation.Unassigned
					   ,Value = Address
					   ,Parent = PolymorphicIds.From(ContactId, ContactType)
					}
				}.CreateIfValid();
			}

		// There are twenty-four category flags. The first sixteen use constants defined in this
		// agent and the last eight use ContactCategoryPacketNames. Each suffix is used both in the
		// link id and as the category id.
		if (Include_ContactCategory.IsEnabled())
			foreach (var (Suffix, IsIncluded) in new[]
				{
					(ContactCategory_Acct_Firm, Input.IsAcct_Firm)
				   ,(ContactCategory_Acquisition, Input.IsAcquisition)
				   ,(ContactCategory_Affiliation, Input.IsAffiliation)
				   ,(ContactCategory_Client_Cont, Input.IsClient_Cont)
				   ,(ContactCategory_Clnt_Refer, Input.IsClnt_Refer)
				   ,(ContactCategory_Competition, Input.IsCompetition)
				   ,(ContactCategory_Employee, Input.IsEmployee)
				   ,(ContactCategory_Mailing, Input.IsMailing)
				   ,(ContactCategory_Matt_Refer, Input.IsMatt_Refer)
				   ,(ContactCategory_Name_Link, Input.IsName_Link)
				   ,(ContactCategory_Party, Input.IsParty)
				   ,(ContactCategory_Payee, Input.IsPayee)
				   ,(ContactCategory_Payor, Input.IsPayor)
				   ,(ContactCategory_Policy, Input.IsPolicy)
				   ,(ContactCategory_Rolodex, Input.IsRolodex)
				   ,(ContactCategory_Vendor_Cont, Input.IsVendor_Cont)
				   ,(ContactCategoryPacketNames.Bank, Input.IsBank)
				   ,(ContactCategoryPacketNames.Client, Input.IsClient)
				   ,(ContactCategoryPacketNames.Expert, Input.IsExpert)
				   ,(ContactCategoryPacketNames.Insurance, Input.IsInsurance)
				   ,(ContactCategoryPacketNames.Judge, Input.IsJudge)
				   ,(ContactCategoryPacketNames.LawFirm, Input.IsLaw_Firm)
				   ,(ContactCategoryPacketNames.Vendor, Input.IsVendor)
				   ,(ContactCategoryPacketNames.Witness, Input.IsWitness)
				})
			{
				// Only flags that are set produce a link, so a contact with no flags set yields no
				// category packets.
				if (!IsIncluded)
					continue;

				yield return new ContactCategoryParticipatingEntityFrame
				{
					Original =
					{
						Id = Frame.AggregateId(ContactId, Suffix)
					   ,ContactCategory =
						{
							Id = Suffix
						}
					   ,Participant =
						{
							Type = ContactType
						   ,Id = ContactId
						}
					}
				}.Create();
			}

		// Both the cell and car numbers are emitted with kind Cell and location Remote, using
		// display orders 1 and 2. A missing number is written as NotAvailable rather than skipped.
		if (Include_ContactPhoneNumber.IsEnabled())
			foreach (var (Suffix, Value, Location, Kind, DisplayOrder) in new[]
				{
					(PhoneAddressPacketNames.Phone_Cell, PersonDetails?.Phone_Cell, AddressPacketLocation.Remote, PhoneAddressPacketKind.Cell, 1)
				   ,(PhoneAddressPacketNames.Phone_Car, PersonDetails?.Phone_Car, AddressPacketLocation.Remote, PhoneAddressPacketKind.Cell, 2)
				})
			{
				yield return new PhoneAddressFrame
				{
					Original =
					{
						Id = Frame.AggregateId(ContactId, Suffix)
					   ,Kind = Kind
					   ,DisplayOrder = DisplayOrder
					   ,Location = Location
					   ,PhoneNumber = Value ?? NotAvailable
					   ,Parent = PolymorphicIds.From(ContactId, ContactType)
					}
				}.CreateIfValid();
			}

		// Custom field values need person details. Dates and the child count are converted to
		// strings through StringValue, and the other values are passed through as they are.
		if (Include_ContactCustomFieldValue.IsEnabled() && PersonDetails is not null)
			foreach (var (Suffix, Value) in new[]
				{
					(CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(PersonDetails.DoB))
				   ,(CustomFieldDefinitionPacketNames.Death_Date, CustomFieldValuePacket.StringValue(PersonDetails.DoD))
				   ,(CustomFieldDefinitionPacketNames.Children_Total, CustomFieldValuePacket.StringValue(PersonDetails.ChildCount))
				   ,(CustomFieldDefinitionPacketNames.Gender, PersonDetails.Gender)
				   ,(CustomFieldDefinitionPacketNames.SocialSecurityNumber, PersonDetails.SSN)
				   ,(CustomFieldDefinitionPacketNames.Marriage_Status, PersonDetails.MaritalStatus)
				   ,(CustomFieldDefinitionPacketNames.Race, PersonDetails.Race)
				   ,(CustomFieldDefinitionPacketNames.DriversLicense_Number, PersonDetails.DriversLicense)
				   ,(CustomFieldDefinitionPacketNames.Height, PersonDetails.Height)
				   ,(CustomFieldDefinitionPacketNames.Weight, PersonDetails.Weight)
				   ,(CustomFieldDefinitionPacketNames.Occupation, PersonDetails.Occupation)
				})
			{
				// The value id is specific to this contact, while the definition id combines the
				// contact packet table with the suffix. As a result, every contact's value for a
				// field refers to the same definition.
				yield return new CustomFieldValueFrame()
				{
					Original =
					{
						Id = Frame.AggregateId(ContactId, Suffix)
					   ,Value = Value
					   ,Parent = PolymorphicIds.From(ContactId, ContactType)
					   ,CustomFieldDefinition =
						{
							Id = Frame.AggregateId(ContactType, Suffix)
						}
					}
				}.CreateIfValid();
			}
	} // end-method: ConvertItemAsync()

	/// <summary>
	/// The cache itself is returned as the source sequence of contacts.
	/// </summary>
	protected override IAsyncEnumerable<Contact> GetItemsAsync(CancellationToken Token) => Cache;
} // end-class: ContactAgent
