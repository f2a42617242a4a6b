/*
 * Turns each source contact record into a stream of migration frames: the contact itself, its
 * note, its category membership, postal, phone, web and email addresses for three fixed locations,
 * and two custom field values. Each kind of output has its own include switch, so turning one off
 * drops only that kind. Every child frame points back to the contact through the same contact id,
 * with the contact packet table name as its parent type. The records come from the injected query,
 * which serves directly as the agent's item source.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal class ContactAgent : Agent<ContactJson, Include_Any>
{
	/// <summary>
	/// Each include switch is checked with IsEnabled inside ConvertItemAsync to decide whether its
	/// kind of frame is built and yielded for every contact.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	/// <summary>
	/// GetItemsAsync returns this query as the whole sequence of input records.
	/// </summary>
	public required ContactApiQuery Cache { protected get; init; }

	/// <summary>
	/// Frames are yielded in a fixed order: contact, note, category membership, then each address
	/// block in turn with its postal, phone, web and email frames, and last the custom field
	/// values.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		string contactId = GetContactId(Input.Id);

		// Used both as the parent type for every child frame and as the participant type in the
		// category frame, so all children resolve to the same contact packet.
		string contactParentType = MigrationDbContextTables.ContactPacket;

		// Starts as Person and is switched to Company only when both name parts are blank.
		ContactPacketKind kind = ContactPacketKind.Person;

		string firstName = Input.Attributes?.FirstName ?? "";
		string lastName = Input.Attributes?.LastName ?? "";
		string company = Input.Attributes?.Company ?? "";

		string organizationFullName = "";

		// Example: with blank first and last names and company "X", the kind becomes Company,
		// FullName becomes "X", and company is cleared. The Employer_Name custom field value below
		// is then empty.
		if (firstName.IsBlank() && lastName.IsBlank())
		{
			kind = ContactPacketKind.Company;

			organizationFullName = company;
			company = "";
		}

		if (Include_Contact.IsEnabled())
		{
			Frame<ContactPacket> contactFrame = new Frame<ContactPacket>()
			{
				Original =
				{
					Id = contactId,
					Kind = kind,
					FullName = organizationFullName,
					FirstName = firstName,
					LastName = lastName,
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			}
				.WithMeta(Input)
				.Create();

			yield return contactFrame;
		}

		if (Include_ContactNote.IsEnabled())
		{
			TextMember note = TextMember.FromHtml(Input.Attributes?.ContactNote);

			// The note reuses the contact id as its own id. It is told apart from the contact by
			// its packet type.
			Frame<NotePacket>? noteFrame = new Frame<NotePacket>()
			{
				Original =
				{
					Id = contactId,
					Description = note,
					Parent = PolymorphicIds.From(contactId, contactParentType),
				},
			}
				.CreateIfValid();

			yield return noteFrame!;
		}

		if (Include_ContactCategoryParticipatingContact.IsEnabled())
		{
			Frame<ContactCategoryParticipatingEntityPacket>? categoryParticipatingContactFrame = new Frame<ContactCategoryParticipatingEntityPacket>()
			{
				Original =
				{
					Id = contactId,
					ContactCategory =
					{
						Id = GetContactTypeId(Input.Relationships?.Contact_Type?.Data?.Id)
					},
					Participant =
					{
						Type = contactParentType,
						Id = contactId,
					},
				},
			}
				.CreateIfValid();

			yield return categoryParticipatingContactFrame!;
		}

		// Three fixed address blocks, numbered 1 to 3. The number becomes the id suffix, and the
		// label ("Physical", "Records", "Billing") is stored as the ReferenceCode. The nested
		// tuples only group the many per-block source attributes.
		foreach ((int i, string sourceIdSuffix, AddressPacketLocation location, string? locationName, string? attentionTo, string? street1, string? street2, (string? city, string? region, string? postalCode, string? phone, string? phoneExt, string? cell, string? fax, (string? website, string? email))) in ((int i, string, AddressPacketLocation, string?, string?, string?, string?, (string?, string?, string?, string?, string?, string?, string?, (string?, string?)))[])
		[
			(1, "Physical", AddressPacketLocation.Work, Input.Attributes?.Physical_Location_Name, Input.Attributes?.Physical_Payee, Input.Attributes?.Physical_Street1, Input.Attributes?.Physical_Street2, (Input.Attributes?.Physical_City, Input.Attributes?.Physical_State, Input.Attributes?.Physical_ZipCode, Input.Attributes?.Physical_Phone, Input.Attributes?.Physical_Phone_Ext, Input.Attributes?.Physical_Cell, Input.Attributes?.Physical_Fax, (Input.Attributes?.Physical_Website, Input.Attributes?.Physical_Email))),
			(2, "Records", AddressPacketLocation.Other, Input.Attributes?.Records_Location_Name, Input.Attributes?.Records_Payee, Input.Attributes?.Records_Street1, Input.Attributes?.Records_Street2, (Input.Attributes?.Records_City, Input.Attributes?.Records_State, Input.Attributes?.Records_ZipCode, Input.Attributes?.Records_Phone, Input.Attributes?.Records_Phone_Ext, Input.Attributes?.Records_Cell, Input.Attributes?.Records_Fax, (Input.Attributes?.Records_Website, Input.Attributes?.Records_Email))),
			(3, "Billing", AddressPacketLocation.Billing, Input.Attributes?.Billing_Location_Name, Input.Attributes?.Billing_Payee, Input.Attributes?.Billing_Street1, Input.Attributes?.Billing_Street2, (Input.Attributes?.Billing_City, Input.Attributes?.Billing_State, Input.Attributes?.Billing_ZipCode, Input.Attributes?.Billing_Phone, Input.Attributes?.Billing_Phone_Ext, Input.Attributes?.Billing_Cell, Input.Attributes?.Billing_Fax, (Input.Attributes?.Billing_Website, Input.Attributes?.Billing_Email))),
		])
		{
			if (Include_ContactPostalAddress.IsEnabled())
			{
				Frame<PostalAddressPacket>? postalAddressFrame = new Frame<PostalAddressPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(contactId, $"{i}"),
						ReferenceCode = sourceIdSuffix ?? "",
						Subject = locationName ?? "",
						AttentionTo = attentionTo ?? "",
						Location = location,
						City = city ?? "",
						Region = region ?? "",
						PostalCode = postalCode ?? "",
						Parent = PolymorphicIds.From(contactId, contactParentType),
					},
				}
					.WithStreets(street1 ?? "", street2 ?? "")
					.CreateIfValid();

				yield return postalAddressFrame!;
			}

			if (Include_ContactPhoneNumber.IsEnabled())
			{
				// Each block yields up to three phone frames. Phone and Fax use the block's
				// location, while Cell is always tagged Mobile. Only Phone carries an extension.
				foreach ((string, string?, string?, AddressPacketLocation, PhoneAddressPacketKind) phoneNumber in ((string, string?, string?, AddressPacketLocation, PhoneAddressPacketKind)[])
				[
					("Phone", phone, phoneExt, location, PhoneAddressPacketKind.Phone),
					("Fax", fax, null, location, PhoneAddressPacketKind.Fax),
					("Cell", cell, null, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Phone),
				])
				{
					Frame<PhoneAddressPacket>? phoneAddressFrame = new Frame<PhoneAddressPacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(contactId, $"{i}", phoneNumber.Item1),
							Kind = phoneNumber.Item5,
							ReferenceCode = sourceIdSuffix ?? "",
							Subject = locationName ?? "",
							Description = phoneNumber.Item1 ?? "",
							Location = phoneNumber.Item4,
							PhoneNumber = phoneNumber.Item2 ?? "",
							Extension = phoneNumber.Item3 ?? "",
							Parent = PolymorphicIds.From(contactId, contactParentType),
						},
					}
						.CreateIfValid();

					yield return phoneAddressFrame!;
				}
			}

			if (Include_ContactWebAddress.IsEnabled())
			{
				Frame<WebAddressPacket>? webAddressFrame = new Frame<WebAddressPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(contactId, $"{i}"),
						ReferenceCode = sourceIdSuffix ?? "",
						Subject = locationName ?? "",
						Location = location,
						Value = website ?? "",
						Parent = PolymorphicIds.From(contactId, contactParentType),
					},
				}
					.CreateIfValid();

				yield return webAddressFrame!;
			}

			if (Include_ContactEmailAddress.IsEnabled())
			{
				Frame<EmailAddressPacket>? emailAddressFrame = new Frame<EmailAddressPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(contactId, $"{i}"),
						ReferenceCode = sourceIdSuffix ?? "",
						Subject = locationName ?? "",
						Location = location,
						Value = email ?? "",
						Parent = PolymorphicIds.From(contactId, contactParentType),
					},
				}
					.CreateIfValid();

				yield return emailAddressFrame!;
			}
		}

		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// Employer_Name takes the adjusted company value, so it is empty for contacts
			// classified as Company.
			foreach ((string definitionPacketName, string? value) in ((string, string?)[])
			[
				(CustomFieldDefinitionPacketNames.Employer_Name, company),
				(CustomFieldDefinitionPacketNames.Tax_IdentificationNumber, Input.Attributes?.Tax_Id),
			])
			{
				Frame<CustomFieldValuePacket>? customFieldValueFrame = new Frame<CustomFieldValuePacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(contactId, definitionPacketName),
						Value = value ?? "",
						Parent = PolymorphicIds.From(contactId, contactParentType),
						CustomFieldDefinition =
						{
							Id = GetStaticCustomFieldDefinitionId(contactParentType, definitionPacketName),
						},
					},
				}
					.CreateIfValid();

				yield return customFieldValueFrame!;
			}
		}
	}

	protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token)
	{
		// The query is returned as the enumerable itself. The token is not passed on here.
		return Cache;
	}
}
