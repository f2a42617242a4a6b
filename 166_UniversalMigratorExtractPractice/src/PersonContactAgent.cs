/*
 * Turns each source contact record into a lazy stream of migration packet frames: a person or
 * unknown contact packet, plus phone, email, postal address, employer link, note and custom field
 * value packets, each behind its own include switch. GetItemsAsync hands the injected cache to the
 * agent base, which feeds records one at a time into ConvertItemAsync. The account and contact
 * caches resolve ids and look up the linked account. Every child packet except the employer link
 * is parented to the resolved contact id under the contact packet table.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

/// <summary>
/// TCache supplies the records to convert, and every required init property must be set when the
/// agent is created.
/// </summary>
internal class PersonContactAgent<TCache, TPacketStatusProvider> : Agent<ContactJson, Include_Any, TPacketStatusProvider>
	where TCache : IAsyncEnumerable<ContactJson>
	where TPacketStatusProvider : PacketStatusProvider
{
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required TCache Cache { protected get; init; }
	public required AccountCache Accounts { protected get; init; }
	public required ContactCache Contacts { protected get; init; }

	/// <summary>
	/// Frames are yielded in a fixed order as the consumer pulls them, so a consumer that stops
	/// early never builds the later packets.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactJson Input, QueryExtractorInputContext InputContext)
	{
		var contactId = GetContactOrAccountId(Accounts, Contacts, Input.Id);
		var contactPacketType = MigrationDbContextTables.ContactPacket;
		var contactIdContact = GetContactId(Input.Id);
		// Only the account found for the record's account reference is kept, for the employer and
		// doing-business-as fields below; a null reference id is passed through as it is.
		var accountOrContactId = GetAccountOrContactId(Accounts, Contacts, Input.Account_Ref?.Id, null, out _, out var account, out _);
		// True only when the combined contact-or-account lookup gives the same id as the
		// contact-only lookup; the contact packet and postal address depend on it.
		var isContact = contactId == contactIdContact;

		if (Include_Contact.IsEnabled() && isContact)
		{
			// A contact with first, middle and last name all blank becomes an Unknown packet
			// rather than a Person packet.
			var packetKind = new[] { Input.First_Name, Input.Middle_Name, Input.Last_Name }.WhereIsNotBlank().Coalesce().IsBlank() ? ContactPacketKind.Unknown : ContactPacketKind.Person;

			// The full name uses the contact's display name and falls back to the account's
			// display name when that is blank.
			yield return (new Frame<ContactPacket>()
				{
					Original =
					{
						Id = contactId,
						Kind = packetKind,
						FullName = new[] { Input.Display_Name, Input.Account_Ref?.Display_Name }.WhereIsNotBlank().Coalesce(),
						FirstName = Input.First_Name.Coalesce(),
						MiddleName = Input.Middle_Name.Coalesce(),
						LastName = Input.Last_Name.Coalesce(),
					},
					Source = { Content = Serialize(Input) },
				})
				.WithMeta(Input)
				.Create();
		}

		if (Include_ContactPhoneNumber.IsEnabled())
		{
			// There are four fixed slots, all with display order 1. Fax is stored with the Work
			// location and the Fax kind, and each id joins the contact id with the slot's infix so
			// the four numbers get distinct ids.
			foreach (var (value, innerId, location, kind, order) in new[]
				{
					(Input.Phone_Home, KnownPacketFrameInfixes.Home, AddressPacketLocation.Home, PhoneAddressPacketKind.Phone, 1),
					(Input.Phone_Mobile, KnownPacketFrameInfixes.Mobile, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Phone, 1),
					(Input.Phone_Work, KnownPacketFrameInfixes.Work, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 1),
					(Input.Phone_Fax, KnownPacketFrameInfixes.Fax, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 1),
				})
			{
				yield return (new Frame<PhoneAddressPacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(contactIdContact, innerId),
							Kind = kind,
							DisplayOrder = order,
							Location = location,
							PhoneNumber = value.Coalesce(),
							Parent = PolymorphicIds.From(contactId, contactPacketType),
						},
					})
					.CreateIfValid();
			}
		}

		if (Include_ContactEmailAddress.IsEnabled())
		{
			// Unlike the phone packets, the single email packet reuses the bare contact id as its
			// own id.
			yield return (new Frame<EmailAddressPacket>()
				{
					Original =
					{
						Id = contactIdContact,
						DisplayOrder = 1,
						Location = AddressPacketLocation.Work,
						Value = Input.Email.Coalesce(),
						Parent = PolymorphicIds.From(contactId, contactPacketType),
					},
				})
				.CreateIfValid();
		}

		// The postal address comes from the linked account's address fields, not from the contact.
		// It is skipped when the contact has no account reference or that account is not in the
		// account cache.
		if (Include_ContactPostalAddress.IsEnabled() &&
			isContact &&
			Accounts.ById.TryGetValue(Input.Account_Ref?.Id) is { } postalAccount)
		{
			yield return PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>()
				{
					Original =
					{
						Id = contactIdContact,
						DisplayOrder = 1,
						Location = AddressPacketLocation.Work,
						City = postalAccount.Address_City.Coalesce(),
						Region = postalAccount.Address_State.Coalesce(),
						PostalCode = postalAccount.Address_Zip_Code.Coalesce(),
						Country = postalAccount.Address_Country.Coalesce(),
						Parent = PolymorphicIds.From(contactId, contactPacketType),
					},
				},
				[
					postalAccount.Address_Street_1.Coalesce(),
					postalAccount.Address_Street_2.Coalesce(),
				])
				.CreateIfValid();
		}

		// The link is emitted only when the account-or-contact id differs from the contact id. The
		// account side is the Employer parent and this contact is the Employee child.
		if (Include_ContactRelatedContact.IsEnabled() &&
			contactId != accountOrContactId)
		{
			yield return (new Frame<ContactRelatedEntityPacket>()
				{
					Original =
					{
						Id = contactIdContact,
						Parent =
						{
							Type = MigrationDbContextTables.ContactPacket,
							Id = accountOrContactId,
							Kind = ContactRelatedEntityPacketKind.Employer,
						},
						Child =
						{
							Type = contactPacketType,
							Id = contactId,
							Kind = ContactRelatedEntityPacketKind.Employee,
						},
					},
				})
				.CreateIfValid();
		}

		if (Include_ContactNote.IsEnabled())
		{
			// The note id joins the note table name with the contact id, and the notes text
			// becomes the description.
			yield return (new Frame<NotePacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(MigrationDbContextTables.NotePacket, contactIdContact),
						Description = TextMember.FromText(Input.Notes),
						Parent = PolymorphicIds.From(contactId, contactPacketType),
					},
				})
				.CreateIfValid();
		}

		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// Each value's id joins the contact id with its custom field reference id, and that
			// same reference id becomes the definition id.
			var customFieldValues = GetCustomFieldValues(Input.Custom_Field_Values);

			foreach (var item in customFieldValues)
			{
				yield return (new Frame<CustomFieldValuePacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(contactIdContact, item.Custom_Field_Ref?.Id),
							Value = GetCustomFieldValue(Accounts, Contacts, item),
							Parent = PolymorphicIds.From(contactId, contactPacketType),
							CustomFieldDefinition =
							{
								Id = item?.Custom_Field_Ref?.Id.Coalesce(),
							},
						},
						Source = { Content = Serialize(item) },
					})
					.CreateIfValid();
			}
		}

		// Under the same switch, two extra fields are filled from the linked account's company and
		// display names. When no account was found, both values are built from null.
		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			foreach (var (id, value) in new[]
				{
					(CustomFieldDefinitionPacketNames.Employer_Name, account?.Company_Name),
					(CustomFieldDefinitionPacketNames.Name_DoingBusinessAs, account?.Display_Name),
				})
			{
				var customFieldValueId = Frame.AggregateId(contactIdContact, id);
				var customFieldValueValue = CustomFieldValuePacket.StringValue(value);

				yield return (new Frame<CustomFieldValuePacket>()
					{
						Original =
						{
							Id = customFieldValueId,
							Value = customFieldValueValue,
							Parent = PolymorphicIds.From(contactId, contactPacketType),
							CustomFieldDefinition =
							{
								Id = id,
							},
						},
					})
					.CreateIfValid();
			}
		}
	}

	/// <summary>
	/// The cache is returned as is, so the token is not applied here.
	/// </summary>
	protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token) => Cache;
}
