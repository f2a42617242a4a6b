/*
 * Converts one legacy contact row into a stream of migration packets: the contact itself, its
 * postal address, email, phone numbers, notes, custom field values and a matter participation
 * link. Each kind of packet is produced only when its matching include switch is enabled. All of
 * them share the contact id computed from the input, either as their own id or combined with a
 * per-slot index or definition id. Child packets point back to the contact through a polymorphic
 * parent reference built from that id and the contact packet table.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Galvinor.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galvinor.Agents;

class ContactAgent : Agent<Contact, Include_Any>
{
	/// <summary>
	/// The include switches are required and init-only, so each must be set when the agent is
	/// built; each one gates exactly one block of ConvertItemAsync.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	/// <summary>
	/// Cache for resolving a matter id from client and matter reference codes when the
	/// participation packet is built.
	/// </summary>
	public required MatterCache_ByReferenceCode Cache { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
	{
		// Computed once and reused as the id or id prefix of every packet emitted for this row.
		var contactId = GetContactId(Input.Id);
		var parentType = MigrationDbContextTables.ContactPacket;

		if (Include_Contact.IsEnabled())
		{
			// ParseName splits the full name into a kind and name parts, while FullName is still
			// stored unchanged beside them.
			ContactPacket.ParseName(Input.FullName, out var kind, out var prefix, out var firstName, out var middleName, out var lastName, out var suffix);
			var status = Input.IsActive
				? PacketStatus.Active
				: PacketStatus.Inactive;
			var contact = new Frame<ContactPacket>()
			{
				Original =
				{
					Status = status, Id = contactId,
					Kind = kind,
					ReferenceCode = Input.ReferenceCode,
					FullName = Input.FullName,
					Prefix = prefix,
					FirstName = firstName,
					MiddleName = middleName,
					LastName = lastName,
					Suffix = suffix,
					Created = { At = Input.Date_Created_At.WithTimeZone(TargetTimeZone.Value) },
				},
			}.Create();
			yield return contact;
		}

		if (Include_ContactPostalAddress.IsEnabled())
		{
			// Unlike the contact packet, which uses Create, the child packets go through
			// CreateIfValid.
			var postalAddress = new Frame<PostalAddressPacket>()
			{
				Original =
				{
					Id = contactId,
					AttentionTo = Input.AttentionTo,
					Parent = PolymorphicIds.From(contactId, parentType),
				},
			}.WithStreets([Input.Street_1, Input.Street_2, Input.Street_3, Input.Street_4]).CreateIfValid();
			yield return postalAddress;
		}
		
		if (Include_ContactEmailAddress.IsEnabled())
		{
			var emailAddress = new Frame<EmailAddressPacket>()
			{
				Original =
				{
					Id = contactId,
					Location = AddressPacketLocation.Home,
					Value = Input.Email,
					Parent = PolymorphicIds.From(contactId, parentType),
				},
			}.CreateIfValid();
			yield return emailAddress;
		}

		if (Include_ContactPhoneNumber.IsEnabled())
		{
			// The slot number serves as both the display order and the id suffix, so the fax of a
			// contact gets the id PrefixId(contactId, 4); the fax keeps the Work location but the
			// Fax kind.
			var phoneNumbers = new[]
			{
				(Input.Phone_Home, AddressPacketLocation.Home, PhoneAddressPacketKind.Phone, 1),
				(Input.Phone_Work, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 2),
				(Input.Phone_Cell, AddressPacketLocation.Cell, PhoneAddressPacketKind.Phone, 3),
				(Input.Phone_Fax, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 4),
			};
			foreach (var (rawPhoneNumber, location, kind, index) in phoneNumbers)
			{
				var phoneNumber = new Frame<PhoneAddressPacket>()
				{
					Original =
					{
						Id = Frame.PrefixId(contactId, index),
						Kind = kind,
						DisplayOrder = index,
						Location = location,
						PhoneNumber = rawPhoneNumber,
						Parent = PolymorphicIds.From(contactId, parentType),
					},
				}.CreateIfValid();
				yield return phoneNumber;
			}
		}

		if (Include_ContactNote.IsEnabled())
		{
			// Notes follow the same slot scheme as phone numbers, with the two note fields taking
			// orders 1 and 2.
			var notes = new[]
			{
				(Input.Note_1, DisplayOrder: 1),
				(Input.Note_2, DisplayOrder: 2),
			};
			foreach (var (contentRaw, displayOrder) in notes)
			{
				var note = new Frame<NotePacket>()
				{
					Original =
					{
						Id = Frame.PrefixId(contactId, displayOrder),
						DisplayOrder = displayOrder,
						Description = { Text = contentRaw },
						Parent = PolymorphicIds.From(contactId, parentType),
					},
				}.CreateIfValid();
				yield return note;
			}
		}

		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			var customFieldValues = new (string CustomFieldName, string Value)[]
			{
				(CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.Custom_Contact_DateOfBirth.WithTimeZone(TargetTimeZone.Value))),
				(Custom_Contact_BillThreshold_BillAfterDays, CustomFieldValuePacket.StringValue(Input.Custom_Contact_Amount)),
			};
			foreach (var (customFieldName, value) in customFieldValues)
			{
				var customFieldDefinitionId = GetCustomFieldDefinitionId(parentType, customFieldName);
				var customFieldValue = new Frame<CustomFieldValuePacket>()
				{
					Original =
					{
						Id = Frame.PrefixId(customFieldDefinitionId, contactId),
						Value = value,
						Parent = PolymorphicIds.From(contactId, parentType),
						CustomFieldDefinition = { Id = customFieldDefinitionId },
					},
				}.CreateIfValid();
				yield return customFieldValue;
			}
		}

		if (Include_MatterParticipatingContact.IsEnabled())
		{
			// The matter is found by the pair of client and matter reference codes through the
			// cache.
			var matterId = GetMatterIdByReferenceCode(
				Input.ClientReferenceCode, Input.MatterReferenceCode, Cache);
			var matterParticipant = new Frame<MatterParticipatingEntityPacket>()
			{
				Original =
				{
					Id = contactId,
					Matter = { Id = matterId },
					Participant =
					{
						Type = parentType,
						Id = contactId,
					},
				},
			}.CreateIfValid();
			yield return matterParticipant;
		}
	}
}
