/*
 * Turns each intake record into a stream of packets. If the intake has no linked contact, it first
 * builds a person contact with its address, phones, email and custom fields, and keys that contact
 * by the intake's own id. It then emits the matter, its intake note, the injured-party
 * participant, a link to the case-table matter and the office participation. Each packet group is
 * gated by its own Include_* property, so callers pick which groups are produced. Child ids come
 * from Frame.AggregateId, which combines the intake id with a fixed suffix so ids stay distinct
 * per intake.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Agents.FlagOptions;
using static UniversalMigrator.Storage.CustomFieldDefinitionPacketNames;
using static UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

/// <summary>
/// Agent for converting Matter_Intake entities to packets.
/// </summary>
internal class MatterAgent_Intake
	: Agent<Matter_Intake, Include_Any>
{
	/// <summary>
	/// Required init-only switches; each one's IsEnabled() decides whether its packet group below
	/// is yielded at all.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterNote Include_MatterNote { protected get; init; }
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	public required Include_UnmappedRelationship Include_UnmappedRelationship { protected get; init; }
	public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }
	public required Contact_Client_Cache_ByMatter ClientsByMatter { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter_Intake Input, QueryExtractorInputContext InputContext)
	{
		// Every packet id and parent reference below derives from this value.
		var matter_IntakeId = Id_Matter_Intake(Input.Id);
		var contactType = MigrationDbContextTables.ContactPacket;
		var contact_ContactsId = Id_Contact_Contacts(Input.Contact_ContactId_Contacts);
		var createContact = false;
		// A blank contact id means the intake has no linked contact, so the intake id stands in as
		// the contact id. Example: a blank contact id gives a contact packet with Id equal to
		// matter_IntakeId, and the matter's ClientContact.Id is set to the same value.
		if (contact_ContactsId.IsBlank())
		{
			createContact = true; contact_ContactsId = matter_IntakeId;
		}

		// When a contact id is present, no contact packets are built here and the matter simply
		// references that existing id.
		if (createContact)
		{
			if (Include_Contact.IsEnabled())
			{
				// FullName joins only the non-blank name parts with single spaces. For example,
				// "Ann", a blank middle name and "Lee" give "Ann Lee".
				yield return new Frame<ContactPacket>()
				{
					Original =
					{
						Id = matter_IntakeId,
						Kind = ContactPacketKind.Person,
						FullName = new[] { Input.Contact_FirstName, Input.Contact_MiddleName, Input.Contact_LastName }.WhereIsNotBlank().JoinSpace(),
						FirstName = Input.Contact_FirstName,
						MiddleName = Input.Contact_MiddleName,
						LastName = Input.Contact_LastName,
					},
				}.CreateIfValid();
			}

			if (Include_ContactPostalAddress.IsEnabled())
			{
				// The address-lines value is passed to WithStreets as a one-element collection,
				// and the address is parented to the contact keyed by the intake id.
				yield return PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>
				{
					Original =
					{
						Id = matter_IntakeId,
						City = Input.Contact_Address_City,
						Region = Input.Contact_Address_Region,
						PostalCode = Input.Contact_Address_PostalCode,
						Parent = PolymorphicIds.From(matter_IntakeId, contactType),
					},
				}, [Input.Contact_Address_Lines]).CreateIfValid();
			}

			if (Include_ContactPhoneNumber.IsEnabled())
			{
				const PhoneAddressPacketKind PhoneKind = PhoneAddressPacketKind.Phone;
				// All three rows share the Phone kind and DisplayOrder 1, and differ only in
				// location and id suffix. That suffix keeps each phone's aggregate id distinct
				// within one intake.
				foreach (var (phoneNumber, location, kind, displayOrder, id) in new (string? PhoneNumber, AddressPacketLocation Location, PhoneAddressPacketKind Kind, int DisplayOrder, string Id)[] {
					(Input.Contact_Phone_Primary, AddressPacketLocation.Work, PhoneKind, DisplayOrder: 1, Id: PhoneAddressPacketIds.WorkPhone),
					(Input.Contact_Phone_Home, AddressPacketLocation.Home, PhoneKind, DisplayOrder: 1, Id: PhoneAddressPacketIds.HomePhone),
					(Input.Contact_Phone_Car, AddressPacketLocation.Mobile, PhoneKind, DisplayOrder: 1, Id: PhoneAddressPacketIds.MobilePhone),
				})
				{
					yield return new Frame<PhoneAddressPacket>
					{
						Original ={
								Id = Frame.AggregateId(matter_IntakeId, id),
								Kind = kind,
								DisplayOrder = displayOrder,
								Location = location,
								PhoneNumber = phoneNumber,
								Parent = PolymorphicIds.From(matter_IntakeId, contactType),
							},
					}.CreateIfValid();
				}
			}

			if (Include_ContactEmailAddress.IsEnabled())
			{
				// Only one row is defined, and it is the work email marked as primary.
				foreach (var (email, location, displayOrder, id, isPrimary) in new (string? Value, AddressPacketLocation Location, int DisplayOrder, string Id, bool IsPrimary)[] {
				  (Input.Contact_Email_Primary, AddressPacketLocation.Work, DisplayOrder: 1, Id: EmailAddressPacketIds.WorkEmail, IsPrimary: true),
				})
				{
					yield return new Frame<EmailAddressPacket>
					{
						Original ={
								Id = Frame.AggregateId(matter_IntakeId, id),
								DisplayOrder = displayOrder,
								Location = location,
								IsPrimary = isPrimary,
								Value = email,
								Parent = PolymorphicIds.From(matter_IntakeId, contactType),
							},
					}.CreateIfValid();
				}
			}

			if (Include_ContactCustomFieldValue.IsEnabled())
			{
				// The DOB goes through CustomFieldValuePacket.StringValue while the SSN is used as
				// is. Keying each id by the definition name yields one value per definition for
				// each contact.
				foreach (var (definition, value) in new[] {
					(Birth_Date, Storage.CustomFieldValuePacket.StringValue(Input.Contact_Custom_DOB)),
					(SocialSecurityNumber, Input.Contact_Custom_SSN),
				})
				{
					yield return new Frame<CustomFieldValuePacket>
					{
						Original =
						{
							Id = Frame.AggregateId(matter_IntakeId, definition),
							Value = value!,
							Parent = PolymorphicIds.From(matter_IntakeId, contactType),
							CustomFieldDefinition = { Id = definition },
						},
					}.CreateIfValid();
				}
			}
		}

		if (Include_Matter.IsEnabled())
		{
			// The matter is yielded through Create rather than CreateIfValid, its status is always
			// Current, and its opening date is the intake's creation time.
			yield return new Frame<MatterPacket>
			{
				Original =
				{
					Status = PacketStatus.Current,
					Id = matter_IntakeId,
					Subject = Input.Intake_Subject,
					Description = Input.Intake_Description,
					Date_Opened = Input.Created_At,
					ClientContact = { Id = contact_ContactsId, },
					PracticeArea = { Id = Input.Intake_PracticeAreaId },
				},
			}.Create();
		}

		if (Include_MatterNote.IsEnabled())
		{
			// This yields a single note with a fixed id suffix and subject, and its parent is the
			// matter rather than the contact.
			foreach (var (id, subject, notesAsHtml, date) in new[] {
				(Id: NotePacketIds.IntakeNotes, Subject: MatterPacketExtensions.IntakeNotes, Input.Intake_Notes, Input.Created_At),
			})
			{
				yield return new Frame<NotePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(matter_IntakeId, id),
						Subject = subject,
						Description = TextMember.FromText(notesAsHtml),
						Date = date,
						Parent = PolymorphicIds.From(matter_IntakeId, MigrationDbContextTables.MatterPacket),
					},
				}.CreateIfValid();
			}
		}

		if (Include_MatterParticipatingContact.IsEnabled())
		{
			// The injured party's contact id goes through the same Id_Contact_Contacts mapping as
			// the client and is given the OpposingParty role.
			foreach (var (id, participantContactId, role) in new[] {
					(MatterParticipatingContactPacketIds.InjuredParty, Id_Contact_Contacts(Input.InjuredParty_ContactId_Contacts), CustomFieldDefinitionPacketNames.OpposingParty),
			})
			{
				yield return new Frame<MatterParticipatingEntityPacket>
				{
					Original ={
						Id = Frame.AggregateId(matter_IntakeId, id),
						Matter = { Id = matter_IntakeId },
						Participant ={ Type = contactType, Id = participantContactId, Role = role },
					},
				}.CreateIfValid();
			}
		}

		if (Include_UnmappedRelationship.IsEnabled())
		{
			// This links the case-table matter as parent to the intake matter as child. The
			// aggregate id puts the constant first and the intake id second, the reverse of the
			// other ids in this method.
			yield return new Frame<UnmappedRelationshipPacket>
			{
				Original ={
					Id = Frame.AggregateId(UnmappedRelationshipPacketIds.MatterAsUnmappedRelationship, matter_IntakeId),
					Parent =
					{
						Type = MigrationDbContextTables.MatterPacket,
						Id = Id_Matter_CaseTable(Input.MatterId_CaseTable),
						Kind = IdMemberValueKinds.MatterAsUnmappedRelationship,
					},
					Child =
					{
						Type = MigrationDbContextTables.MatterPacket,
						Id = matter_IntakeId,
						Kind = UnmappedRelationshipPacketIds.MatterAsUnmappedRelationship,
					},
				},
			}.Create();
		}

		if (Include_OfficeParticipatingMatter.IsEnabled())
		{
			// The office participation id combines the matter table name with the intake id, so
			// there is one per intake.
			var matterType = MigrationDbContextTables.MatterPacket;
			yield return new Frame<OfficeParticipatingEntityPacket>
			{
				Original ={
					Id = Frame.AggregateId(matterType, matter_IntakeId),
					Office = { Id = GetOfficeId(Input.OfficeId) },
					Participant = { Type = matterType, Id = matter_IntakeId, },
				},
			}.CreateIfValid();
		}
	}
}
