/*
 * Turns one adverse-party row into a stream of migration packets: the contact, its postal address,
 * phone numbers, email, note, matter roles, contact category membership and custom field values.
 * Each section is emitted only when its own include setting is enabled. Child packets get ids
 * built from the adverse-party row id plus a suffix, but their parent is the first non-blank of
 * the linked-contact id and the adverse-party id. When a linked contact id is present, the
 * children attach to that contact and no new contact packet is made.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.CustomFieldDefinitionPacketNames;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

internal class ContactAgent_AdverseParty : Agent<Contact_AdverseParty, Include_Any>
{
	/// <summary>
	/// Each required include setting turns one packet section of ConvertItemAsync on or off on its
	/// own.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact_AdverseParty Input, QueryExtractorInputContext InputContext)
	{
		// Contact

		var IdForContactContacts = Id_Contact_Contacts(Input.ContactId_Contacts);
		var ContactNotPrimaryIdForDuplicateContactId = Id_Contact_AdverseParty(Input.Id);
		// Picks the first non-blank of the two ids. For example, with a linked contact id of C7
		// the parent is C7's id. With a blank one it falls back to this row's adverse-party id.
		var PrimaryContactNotPrimaryIdForDuplicateContactId = new [] { IdForContactContacts, ContactNotPrimaryIdForDuplicateContactId }.WhereIsNotBlank().Coalesce();

		var ContactPolymorphicParentType = MigrationDbContextTables.ContactPacket;

		// This is true only when the fallback was used, so a row linked to an existing contact
		// never creates a second contact packet.
		var IsContactPrimary = PrimaryContactNotPrimaryIdForDuplicateContactId == ContactNotPrimaryIdForDuplicateContactId;

		var ContactKind = ContactPacketKind.AdverseParty;

		var ContactFullName = new [] { Input.FirstName, Input.MiddleName, Input.LastName }.WhereIsNotBlank().JoinSpace();

		// The company is kept separately so that the Employer_Name custom field below still gets
		// it after the organization fallback.
		var ContactOrganizationName = Input.Work_Company;

		// If none of first, middle or last name is present, the company name becomes the display
		// name and the contact is treated as an organization.
		if (ContactFullName.IsBlank())
		{
			ContactFullName = Input.Work_Company;
			ContactKind = ContactPacketKind.Organization;
		}

		// Unlike the child packets, the contact uses Create rather than CreateIfValid, so it is
		// emitted whenever this branch runs.
		if (Include_Contact.IsEnabled() && IsContactPrimary)
		{
			yield return
				new Frame<ContactPacket>
				{
					Original =
					{
						Id = PrimaryContactNotPrimaryIdForDuplicateContactId,
						Kind = ContactKind,
						FullName = ContactFullName,
						FirstName = Input.FirstName,
						MiddleName = Input.MiddleName,
						LastName = Input.LastName
					}
				}
				.Create();
		}

		if (Include_ContactPostalAddress.IsEnabled())
		{
			// Empty lines are dropped before indexing, so "1 Main\n\nSuite 2" gives Line1 "1 Main"
			// and Line2 "Suite 2", leaving Line3 and Line4 empty. Any lines past the fourth are
			// ignored.
			var AddressStreets = Input.Address_Lines.SplitLine(StringSplitOptions.RemoveEmptyEntries);
			var Line1 = AddressStreets.Skip(0).Coalesce();
			var Line2 = AddressStreets.Skip(1).Coalesce();
			var Line3 = AddressStreets.Skip(2).Coalesce();
			var Line4 = AddressStreets.Skip(3).Coalesce();

			// The address id is the bare adverse-party id, while its parent is the chosen contact.
			yield return
				new Frame<PostalAddressPacket>
				{
					Original =
					{
						Id = ContactNotPrimaryIdForDuplicateContactId,
						City = Input.Address_City,
						Region = Input.Address_Region,
						PostalCode = Input.Address_PostalCode,
						Parent = PolymorphicIds.From( PrimaryContactNotPrimaryIdForDuplicateContactId, ContactPolymorphicParentType ),
					}
				}
				.WithStreets([ Line1, Line2, Line3, Line4 ])
				.CreateIfValid();
		}

		if (Include_ContactPhoneNumber.IsEnabled())
		{
			// Both entries share a display order. Their ids stay distinct only through the fax and
			// work suffixes.
			var PhoneNumbers =
				new[]
				{
					(
						PhoneNumber: Input.Phone_Fax,
						Extension: CustomFieldDefinitionPacketNames.Address_Fax_Extension,
						Location: AddressPacketLocation.Work,
						Kind: PhoneAddressPacketKind.Fax,
						OrderIndex: 1,
						IdSuffix: Id_Contact_ContactPhoneFaxuNumber_Suffix
					),
					(
						PhoneNumber: Input.Phone_Work,
						Extension: Input.Phone_Work_Extension,
						Location: AddressPacketLocation.Work,
						Kind: PhoneAddressPacketKind.Phone,
						OrderIndex: 1,
						IdSuffix: Id_Contact_ContactPhoneWorkuNumber_Suffix
					),
				};

			foreach (var PhoneNumber in PhoneNumbers)
			{
				// An entry is emitted only if CreateIfValid accepts it.
				yield return
					new Frame<PhoneAddressPacket>
					{
						Original =
						{
							Id = new[] { ContactNotPrimaryIdForDuplicateContactId, PhoneNumber.IdSuffix }.AggregateId(),
							Kind = PhoneNumber.Kind,
							DisplayOrder = PhoneNumber.OrderIndex,
							Location = PhoneNumber.Location,
							PhoneNumber = PhoneNumber.PhoneNumber,
							Extension = PhoneNumber.Extension,
							Parent = PolymorphicIds.From( PrimaryContactNotPrimaryIdForDuplicateContactId, ContactPolymorphicParentType ),
						}
					}
					.CreateIfValid();
			}
		}

		if (Include_ContactEmailAddress.IsEnabled())
		{
			// There is a single entry, marked as the primary work email.
			var EmailAddresses =
				new[]
				{
					(
						Value: Input.Email_Primary,
						Location: AddressPacketLocation.Work,
						OrderIndex: 1,
						IdSuffix: Id_Contact_EmailPrimaryIndex_Suffix,
						IsPrimary: true
					),
				};

			foreach (var EmailAddress in EmailAddresses)
			{
				yield return
					new Frame<EmailAddressPacket>
					{
						Original =
						{
							Id = new[] { ContactNotPrimaryIdForDuplicateContactId, EmailAddress.IdSuffix }.AggregateId(),
							DisplayOrder = EmailAddress.OrderIndex,
							Location = EmailAddress.Location,
							IsPrimary = EmailAddress.IsPrimary,
							Value = EmailAddress.Value,
							Parent = PolymorphicIds.From( PrimaryContactNotPrimaryIdForDuplicateContactId, ContactPolymorphicParentType ),
						}
					}
					.CreateIfValid();
			}
		}

		if (Include_ContactNote.IsEnabled())
		{
			// The note text goes through TextMember.FromText for the description. Whether a packet
			// is emitted is left to CreateIfValid.
			var Notes =
				new[]
				{
					(
						Text: Input.Notes,
						IdSuffix: Id_Contact_Notes_Suffix
					),
				};

			foreach (var Note in Notes)
			{
				yield return
					new Frame<NotePacket>
					{
						Original =
						{
							Id = new[] { ContactNotPrimaryIdForDuplicateContactId, Note.IdSuffix }.AggregateId(),
							Description = TextMember.FromText(Note.Text),
							Parent = PolymorphicIds.From( PrimaryContactNotPrimaryIdForDuplicateContactId, ContactPolymorphicParentType ),
						}
					}
					.CreateIfValid();
			}
		}

		if (Include_MatterParticipatingContact.IsEnabled())
		{
			var MatterParticipantingContactRole = Id_MatterParticipatingContact_AdverseParty_Type_Role_Suffix;

			// The source type and the opposing-party role are always added. The plaintiff and
			// defendant roles depend on the row's flags, so a row can get two to four role packets
			// against the same matter.
			var RoleCustomFields =
				new[]
				{
					(
						IdSuffix: MatterParticipantingContactRole,
						IsEnabled: true,
						Value: Input.Type
					),
					(
						IdSuffix: Id_MatterParticipatingContact_AdverseParty_Role_Suffix,
						IsEnabled: true,
						Value: CustomFieldDefinitionPacketNames.OpposingParty
					),
					(
						IdSuffix: Id_MatterParticipatingContact_Plaintiff_Role_Suffix,
						IsEnabled: Input.IsPlaintiff,
						Value: CustomFieldDefinitionPacketNames.Plaintiff
					),
					(
						IdSuffix: Id_MatterParticipatingContact_Defendant_Role_Suffix,
						IsEnabled: Input.IsDefendant,
						Value: CustomFieldDefinitionPacketNames.Defendant
					),
				};

			foreach (var RoleCustomField in RoleCustomFields)
			{
				// Skipping disabled roles here means no id is ever built for a plaintiff or
				// defendant flag that is false.
				if (RoleCustomField.IsEnabled is false)
				{
					continue;
				}

				// The matter id is derived from the row's MatterId. The participant is the chosen
				// contact, not necessarily this row's own id.
				yield return
					new Frame<MatterParticipatingEntityPacket>
					{
						Original =
						{
							Id = new[] { ContactNotPrimaryIdForDuplicateContactId, RoleCustomField.IdSuffix }.AggregateId(),
							Matter = { Id = Id_Matter_CaseTable(Input.MatterId) },
							Participant =
							{
								Type = ContactPolymorphicParentType,
								Id = PrimaryContactNotPrimaryIdForDuplicateContactId,
								Role = RoleCustomField.Value
							},
						}
					}
					.CreateIfValid();
			}
		}

		if (Include_ContactCategoryParticipatingContact.IsEnabled())
		{
			// Category membership is keyed by the row's Type, through
			// Id_ContactCategory_AdverseParty. It reuses the bare adverse-party id, as the postal
			// address does, but for a different packet type.
			yield return
				new Frame<ContactCategoryParticipatingEntityPacket>
				{
					Original =
					{
						Id = ContactNotPrimaryIdForDuplicateContactId,
						ContactCategory = { Id = Id_ContactCategory_AdverseParty(Input.Type) },
						Participant =
						{
							Type = ContactPolymorphicParentType,
							Id = PrimaryContactNotPrimaryIdForDuplicateContactId,
						},
					}
				}
				.CreateIfValid();
		}

		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// Four values are wrapped with CustomFieldValuePacket.StringValue. The SSN is passed
			// as the raw input value.
			var CustomFields =
				new[]
				{
					(
						FieldName: Employer_Name,
						ValueString: CustomFieldValuePacket.StringValue(ContactOrganizationName)
					),
					(
						FieldName: Job_Title,
						ValueString: CustomFieldValuePacket.StringValue(Input.Work_Title)
					),
					(
						FieldName: Birth_Date,
						ValueString: CustomFieldValuePacket.StringValue(Input.Custom_DOB)
					),
					(
						FieldName: Death_Date,
						ValueString: CustomFieldValuePacket.StringValue(Input.Custom_DOD)
					),
					(
						FieldName: SocialSecurityNumber,
						ValueString: Input.Custom_SSN
					),
				};

			foreach (var CustomField in CustomFields)
			{
				// The field name serves both as the id suffix and as the custom field definition
				// id, so each contact gets at most one value per field.
				yield return
					new Frame<CustomFieldValuePacket>
					{
						Original =
						{
							Id = new[] { ContactNotPrimaryIdForDuplicateContactId, CustomField.FieldName }.AggregateId(),
							Value = CustomField.ValueString,
							Parent = PolymorphicIds.From( PrimaryContactNotPrimaryIdForDuplicateContactId, ContactPolymorphicParentType ),
							CustomFieldDefinition = { Id = CustomField.FieldName },
						}
					}
					.CreateIfValid();
			}
		}
	}
}
