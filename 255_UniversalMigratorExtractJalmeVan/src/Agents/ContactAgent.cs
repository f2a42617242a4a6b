/*
 * Turns one legacy contact record into a lazy stream of migration frames: the contact itself, its
 * postal address, note candidates and custom field values, each section gated by its own include
 * switch. ConvertItemAsync yields them in that order. Every dependent frame points back to the
 * contact through a parent built from the same contact id and the contact packet table name. City,
 * county and gender lookups go through caches supplied as required init properties, and dependent
 * frames are created only when valid.
 */
#pragma warning disable CS1591

using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.JalmeVan.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents.Nullables;

namespace UniversalMigrator.Extract.JalmeVan.Agents
{
	internal class ContactAgent
		: Agent<
			Contact
			, Include_Any
			>
	{
		/// <summary>
		/// The include switches and caches are required init properties with protected getters, so
		/// they must be set when the agent is constructed and only the agent's own code reads them.
		/// </summary>
		public required Include_Contact Include_Contact { protected get; init; }
		public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
		public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

		public required Include_ContactNote Include_ContactNote { protected get; init; }
		public required CityCache Cities { protected get; init; }
		public required CountyCache Counties { protected get; init; }
		public required GenderCache_ByReferenceCode Genders { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(
			Contact
				Input
			, QueryExtractorInputContext
				InputContext
			)
		{
			// The contact id derived from the legacy id is reused as the contact packet id, the
			// address id and the seed for note and custom field ids, which keeps all frames of one
			// contact linked.
			string
				contactId = GetContactId(
					Input.Id
					);

			// The table name serves as the type tag in every parent reference built below.
			string
				contactPacketType = UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket;

			if (Include_Contact.IsEnabled())
			{
				// Parsed name parts and kind act as fallbacks; explicit input fields override them
				// further down.
				ContactPacket.ParseName(
					Input.FullName
					, out var
						kind
					, out var
						prefix
					, out var
						firstName
					, out var
						middleName
					, out var
						lastName
					, out var
						suffix
					);

				// An explicit suffix wins unless it is blank, in which case the parsed one is
				// kept.
				suffix = Input.Suffix.IsBlank() ? suffix : Input.Suffix;

				// Unknown keeps the kind guessed from the name; Person maps to Person and any
				// other known kind maps to Organization.
				if (Input.ContactKind != ContactKind.Unknown)
				{
					kind = Input.ContactKind == ContactKind.Person
						? ContactPacketKind.Person
						: ContactPacketKind.Organization
						;
				}

				// Unlike the dependent frames, the contact frame uses Create rather than
				// CreateIfValid. The creation time is shifted into the target time zone, and the
				// raw legacy content is serialized into Source for traceability.
				yield return
					new Frame<ContactPacket>()
					{
						Original =
						{
							Status = Input.IsArchived
								? PacketStatus.Archived
								: PacketStatus.Active
							,
							Id = contactId,
							Kind = kind,
							FullName = Input.FullName,
							Prefix = prefix,
							FirstName = Input.FirstName.IsBlank() ? firstName : Input.FirstName,
							MiddleName = middleName,
							LastName = Input.LastName.IsBlank() ? lastName : Input.LastName,
							Suffix = suffix,
							Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) },
						},
						Source =
						{
							Content = SerializeToString(Input.Raw_Content)
							,
						},
					}.Create();
			}


			if (Include_ContactPostalAddress.IsEnabled())
			{
				// Resolves city, region and county from the state and the city and county ids
				// through the caches; any of the outputs may be null.
				GetPostalInformation(
					Cities
					, Counties
					, Input.State
					, Input.City_Id
					, Input.County_Id
					, out
						string?
						city
					, out
						string?
						region
					, out
						string?
						county
					);


				// The two street lines are passed together, and the frame is skipped if it fails
				// validation, for example an address with nothing filled in.
				yield return
					new Frame<PostalAddressPacket>()
					{
						Original =
						{
							Id = contactId,
							AttentionTo = Input.AttentionTo,
							City = city,
							Region = region,
							PostalCode = Input.PostalCode,
							County = county,
							Parent = PolymorphicIds.From(contactId, contactPacketType),
						},
					}.WithStreets([Input.Street_1, Input.Street_2])
					.CreateIfValid();
			}


			if (Include_ContactNote.IsEnabled())
			{
				// The note gets order 1 and the memo order 2; each candidate becomes its own frame
				// unless validation rejects it.
				foreach (var
					content_and_order
					in new[]
						{
							(
							text: Input.Note
							,
							order: 1
							),
							(
							text: Input.Memo
							,
							order: 2
							)
						}
					)
				{
					var
						text = content_and_order.text;

					var
						order = content_and_order.order;

					// Prefixing the contact id with the order gives the two notes distinct ids,
					// for example the contact id prefixed with 1 for the note and with 2 for the
					// memo.
					yield return
						new Frame<NotePacket>()
						{
							Original =
							{
								Id = Frame.PrefixId(contactId, order),
								DisplayOrder = order,
								Description = TextMember.FromText(text),
								Parent = PolymorphicIds.From(contactId, contactPacketType),
							}
						}
						.CreateIfValid();
				}
			}

			if (Include_ContactCustomFieldValue.IsEnabled())
			{
				foreach (var
					customFieldDefinition
						in new[]
						{
						new
						{
							// Each entry pairs a custom field definition id with its value;
							// language and gender use dedicated helpers, and gender maps the
							// legacy reference code through the gender cache.
							referenceCode = GetCustomField_LanguageId(),
							value = GetLanguageId(Input.Id),
						},
						new
						{
							referenceCode = GetStaticCustomFieldDefinitionId(contactPacketType,Custom_Contact_IsTagged),
							value = CustomFieldValuePacket.StringValue(Input.Custom_Contact_IsTagged),
						},
						new
						{
							referenceCode = GetStaticCustomFieldDefinitionId(contactPacketType,Custom_Contact_Qualifier),
							value = CustomFieldValuePacket.StringValue(Input.Custom_Contact_Qualifier),
						},
						new
						{
							referenceCode = GetStaticCustomFieldDefinitionId(contactPacketType,Custom_Contact_MedicareReceived),
							value = CustomFieldValuePacket.StringValue(Input.Custom_Contact_MedicareReceived),
						},
						new
						{
							referenceCode = GetStaticCustomFieldDefinitionId(contactPacketType,Custom_Contact_NoEmail),
							value = CustomFieldValuePacket.StringValue(Input.Custom_Contact_NoEmail),
						},
						new
						{
							referenceCode = GetStaticCustomFieldDefinitionId(contactPacketType,Custom_Contact_MedicareId),
							value = CustomFieldValuePacket.StringValue(Input.Custom_Contact_MedicareId),
						},
						new
						{
							referenceCode = GetStaticCustomFieldDefinitionId(contactPacketType,Custom_Contact_Salutation),
							value = CustomFieldValuePacket.StringValue(Input.Custom_Contact_Salutation),
						},
						new
						{
							referenceCode = GetStaticCustomFieldDefinitionId(contactPacketType,CustomFieldDefinitionPacketNames.Birth_Date),
							value = CustomFieldValuePacket.StringValue( Input.Custom_Contact_Birth_Date ),
						},
						new
						{
							referenceCode = GetStaticCustomFieldDefinitionId(contactPacketType,CustomFieldDefinitionPacketNames.SocialSecurityNumber),
							value = CustomFieldValuePacket.StringValue( Input.Custom_Contact_SocialSecurityNumber ),
						},
						new
						{
							referenceCode = GetStaticCustomFieldDefinitionId(contactPacketType,CustomFieldDefinitionPacketNames.DriversLicense_Number),
							value = CustomFieldValuePacket.StringValue( Input.Custom_Contact_DriversLicense_Number ),
						},
						new
						{
							referenceCode = GetStaticCustomFieldDefinitionId(contactPacketType,CustomFieldDefinitionPacketNames.ClaimNumber),
							value = CustomFieldValuePacket.StringValue( Input.Custom_Contact_ClaimNumber ),
						},
						new
						{
							referenceCode = GetStaticCustomFieldDefinitionId(contactPacketType,CustomFieldDefinitionPacketNames.Occupation),
							value = CustomFieldValuePacket.StringValue( Input.Custom_Contact_Occupation ),
						},
						new
						{
							referenceCode = GetCustomField_GenderId(contactPacketType,CustomFieldDefinitionPacketNames.Gender),
							value = GetGenderId_ByReferenceCode(
								Genders
								, contactPacketType
								, CustomFieldDefinitionPacketNames.Gender
								, Input.Custom_Contact_GenderReferenceCode
								),
						},
						}
					)
				{
					// Prefixing the definition id onto the contact id makes each field value
					// unique per contact and definition, and CreateIfValid lets invalid ones be
					// skipped.
					yield return
						new Frame<CustomFieldValuePacket>()
						{
							Original =
							{
								Id = Frame.PrefixId(customFieldDefinition.referenceCode, contactId),
								Value = customFieldDefinition.value,
								Parent = PolymorphicIds.From(contactId, contactPacketType),
								CustomFieldDefinition = { Id = customFieldDefinition.referenceCode },
							},
						}.CreateIfValid();
				}
			}

		} // ConvertItemAsync()

	} // ContactAgent

} // namespace UniversalMigrator.Extract.JalmeVan.Agents
