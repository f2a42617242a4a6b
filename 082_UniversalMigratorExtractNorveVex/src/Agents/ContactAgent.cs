/*
 * Turns each legacy contact into a stream of migration frames: the contact itself, then its postal
 * addresses, phone numbers, email and web addresses, category membership, employer link and custom
 * field values. GetItemsAsync supplies the contacts from the injected ContactCache, and
 * ConvertItemAsync maps one contact to its frames. Each section is gated by its own Include flag,
 * so sections can be switched on or off independently. Every child frame points back to the
 * contact through the source record id and the ContactPacket table name, and child ids are built
 * from that same record id.
 */
using System.Threading;

namespace UniversalMigrator.Extract.NorveVex.Agents;

using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.NorveVex.Legacy;
using UniversalMigrator.Storage;

/// <summary>
/// Agent over legacy Contact rows; every dependency is a required init property, so all of them
/// must be set in the object initializer that creates the agent.
/// </summary>
internal class ContactAgent : Agent<Contact, Include_Any>
{
	/// <summary>
	/// Each Include switch below gates exactly one section of ConvertItemAsync; a disabled switch
	/// yields nothing for that section and leaves the others unaffected.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	/// <summary>
	/// Source of the contacts to convert; GetItemsAsync hands this cache straight back as the item
	/// stream.
	/// </summary>
	public required ContactCache Cache { protected get; init; }

	/// <summary>
	/// Yields frames in a fixed section order (contact, postal, phone, email, web, category,
	/// related contact, custom fields), each section only when its switch is enabled.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		Contact Input,
		QueryExtractorInputContext InputContext)
	{
		// The source id rendered as a string is the key for everything below; for example, Id 42
		// becomes "42" and is used both as the contact packet id and as the base of each child id.
		string recordId = $"{Input.Id}";
		// Child frames combine this table name with recordId to reference their parent contact.
		string tableName = MigrationDbContextTables.ContactPacket;

		if (Include_Contact.IsEnabled())
		{
			// Archived source rows keep their state as an Archived packet instead of being
			// dropped.
			PacketStatus status = Input.IsArchived
				? PacketStatus.Archived
				: PacketStatus.Active;

			// The full name is built from first, middle and last name, filtered by WhereIsNotBlank
			// and joined by JoinSpace.
			string fullName = new[] {
				Input.Name_0_First,
				Input.Name_0_Middle,
				Input.Name_0_Last }
			.WhereIsNotBlank()
			.JoinSpace();
			// Employer contacts override the joined name with the middle-name column alone, even
			// when that column is blank; the separate First, Middle and Last fields are still
			// copied unchanged.
			if (Input.Type == ContactType.Employer)
				fullName = Input.Name_0_Middle;

			// The contact frame is the only one here finished with Create; every child section
			// uses CreateIfValid.
			yield return new Frame<ContactPacket>()
			{
				Original =
				{
					Status = status,

					Id = recordId,
					FullName = fullName,
					FirstName = Input.Name_0_First,
					MiddleName = Input.Name_0_Middle,
					LastName = Input.Name_0_Last,
					Title = Input.Title,

					Created =
					{
						At = Input.Created_At,
						By = PolymorphicIds.FromUser($"{Input.Created_By}"),
					},
					Updated =
					{
						At = Input.Updated_At,
						By = PolymorphicIds.FromUser($"{Input.Updated_By}"),
					}
				}
			}
			.Create();
		}

		// Four fixed address slots are read from flat columns on the contact, and each slot
		// becomes its own PostalAddressPacket.
		if (Include_ContactPostalAddress.IsEnabled())
		{
			// Each tuple row is one slot: subject, location, display order, attention line, two
			// street lines, city, then region, postal code and country. The abroad slot is the
			// only one with display order 1, and the consulate slot uses the consulate name as its
			// attention line and empty strings where no street-2 or region column exists.
			foreach ((string Subject,
				AddressPacketLocation Location,
				int DisplayOrder,
				string AttentionTo,
				string Street1,
				string Street2,
				string City,
				(string Region, string PostalCode, string Country) StateProvinceZipCountry) in new[]
			{
				(
					AddressPacketSubject.Mailing,
					AddressPacketLocation.Mailing,
					0,
					Input.Address_Mailing_InCareOf,
					Input.Address_Mailing_Street,
					Input.Address_Mailing_Apartment,
					Input.Address_Mailing_City,
					(
						Input.Address_Mailing_Region,
						Input.Address_Mailing_PostalCode,
						Input.Address_Mailing_Country
					)
				),
				(
					AddressPacketSubject.Residential,
					AddressPacketLocation.Residential,
					0,
					Input.Address_Residential_InCareOf,
					Input.Address_Residential_Street,
					Input.Address_Residential_Apartment,
					Input.Address_Residential_City,
					(
						Input.Address_Residential_Region,
						Input.Address_Residential_PostalCode,
						Input.Address_Residential_Country
					)
				),
				(
					AddressPacketSubject.Secondary,
					AddressPacketLocation.ForeignMailing,
					1,
					Input.Address_Abroad_InCareOf,
					Input.Address_Abroad_Street,
					Input.Address_Abroad_Apartment,
					Input.Address_Abroad_City,
					(
						Input.Address_Abroad_Region,
						Input.Address_Abroad_PostalCode,
						Input.Address_Abroad_Country
					)
				),
				(
					AddressPacketSubject.Consulate,
					AddressPacketLocation.Domestic,
					0,
					Input.Address_Consulate_Name,
					Input.Address_Consulate_Street,
					"",
					Input.Address_Consulate_City,
					(
						"",
						Input.Address_Consulate_PostalCode,
						Input.Address_Consulate_Country
					)
				),
			})
			{
				// The id combines recordId and Subject, so each contact gets at most one address
				// per subject; both street lines go through WithStreets before CreateIfValid.
				yield return new Frame<PostalAddressPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(new[]
						{
							recordId,
							Subject,
						}),
						DisplayOrder = DisplayOrder,
						Subject = Subject,
						Location = Location,
						AttentionTo = AttentionTo,
						City = City,
						Region = StateProvinceZipCountry.Region,
						PostalCode = StateProvinceZipCountry.PostalCode,
						Country = StateProvinceZipCountry.Country,
						Parent = PolymorphicIds.From(recordId, tableName),
					}
				}
				.WithStreets([Street1, Street2])
				.CreateIfValid();
			}
		}

		// Five phone columns map to five PhoneAddressPacket candidates, one per subject.
		if (Include_ContactPhoneNumber.IsEnabled())
		{
			// Rows are subject, number, location, kind and display order. Only the fax row uses
			// the Fax kind, and display order runs 0, 1, 2 for cell, day and night, while work and
			// fax both use 0.
			foreach ((
				string Subject,
				string PhoneNumber,
				AddressPacketLocation Location,
				PhoneAddressPacketKind Kind,
				int DisplayOrder) in new[]
			{
				(
					AddressPacketSubject.Mobile,
					Input.Phone_Cell,
					AddressPacketLocation.ForeignMailing,
					PhoneAddressPacketKind.Mobile,
					0
				),
				(
					AddressPacketSubject.Secondary,
					Input.Phone_Day,
					AddressPacketLocation.Residential,
					PhoneAddressPacketKind.Mobile,
					1
				),
				(
					AddressPacketSubject.Domestic,
					Input.Phone_Night,
					AddressPacketLocation.Residential,
					PhoneAddressPacketKind.Mobile,
					2
				),
				(
					AddressPacketSubject.Office,
					Input.Phone_Work,
					AddressPacketLocation.CareOf,
					PhoneAddressPacketKind.Mobile,
					0
				),
				(
					AddressPacketSubject.Fax,
					Input.Phone_Fax,
					AddressPacketLocation.CareOf,
					PhoneAddressPacketKind.Fax,
					0
				),
			})
			{
				// The id is recordId plus Subject, the same scheme as the addresses, so each
				// subject yields one id per contact.
				yield return new Frame<PhoneAddressPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(new[]
						{
							recordId,
							Subject,
						}),
						Kind = Kind,
						DisplayOrder = DisplayOrder,
						Subject = Subject,
						Location = Location,
						PhoneNumber = PhoneNumber,
						Parent = PolymorphicIds.From(recordId, tableName),
					}
				}.CreateIfValid();
			}
		}

		// The two email columns become separate packets under the Email1 and Email2 subjects.
		if (Include_ContactEmailAddress.IsEnabled())
		{
			foreach ((
				string Subject,
				string EmailAddress,
				AddressPacketLocation Location) in new[]
			{
				(
					AddressPacketSubject.Email1,
					Input.Email1,
					AddressPacketLocation.Domestic
				),
				(
					AddressPacketSubject.Email2,
					Input.Email2,
					AddressPacketLocation.Domestic
				)
			})
			{
				// The email column is copied to Value as it stands; the frame goes through
				// CreateIfValid like the other address kinds.
				yield return new Frame<EmailAddressPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(new[]
						{
							recordId,
							Subject,
						}),
						Subject = Subject,
						Location = Location,
						Value = EmailAddress,
						Parent = PolymorphicIds.From(recordId, tableName),
					}
				}.CreateIfValid();
			}
		}

		// The single Website column is written through a one-row table so it follows the same
		// pattern as the other address kinds.
		if (Include_ContactWebAddress.IsEnabled())
		{
			foreach ((
				string Subject,
				string WebAddress,
				AddressPacketLocation Location) in new[]
				{
					(
						AddressPacketSubject.Website,
						Input.Website,
						AddressPacketLocation.Domestic
					)
				})
			{
				// The id follows the same recordId-plus-Subject scheme as the other address
				// packets.
				yield return new Frame<WebAddressPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(new[]
						{
							recordId,
							Subject,
						}),
						Subject = Subject,
						Location = Location,
						Value = WebAddress,
						Parent = PolymorphicIds.From(recordId, tableName),
					}
				}.CreateIfValid();
			}
		}

		// The contact's single category id links it to its category as a participant.
		if (Include_ContactCategoryParticipatingContact.IsEnabled())
		{
			// This packet reuses recordId as its own id, and the participant type is the contact
			// table, so at most one category membership is emitted per contact.
			yield return new Frame<ContactCategoryParticipatingEntityPacket>()
			{
				Original =
				{
					Id = recordId,
					ContactCategory =
					{
						Id = $"{Input.ContactCategoryId}",
					},
					Participant =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id = recordId,
					},
				}
			}.CreateIfValid();
		}

		// The employer id on the contact becomes a parent-child link between two contacts.
		if (Include_ContactRelatedContact.IsEnabled())
		{
			// The employer contact is the parent and this contact is the child, with the contact's
			// Title copied as the child's role; the link id is recordId itself.
			yield return new Frame<ContactRelatedEntityPacket>()
			{
				Original =
				{
					Id = recordId,
					Parent =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id = $"{Input.EmployerContactId}",
						Kind = ContactRelatedEntityPacketKind.Employer,
					},
					Child =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id = recordId,
						Kind = ContactRelatedEntityPacketKind.Employee,
						Role = Input.Title,
					},
				},
			}.CreateIfValid();
		}

		// Picklist, free-text, identity, physical, birth, arrival and employer columns all become
		// generic custom field values keyed by a field definition id.
		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// Picklist rows take their definition id from GetCustomPicklistId and their value from
			// GetCustomPicklistItemId, and lookup columns such as gender or eye colour go through
			// their Get...Id helpers. Date, boolean and numeric columns go through
			// CustomFieldValuePacket.StringValue because each tuple's value slot is typed string.
			foreach ((string FieldDefinitionId, string FieldValue) in new[]
			{
				(GetCustomPicklistId(1L), GetCustomPicklistItemId(Input.CustomPicklistValue1)),
				(GetCustomPicklistId(2L), GetCustomPicklistItemId(Input.CustomPicklistValue2)),
				(GetCustomPicklistId(3L), GetCustomPicklistItemId(Input.CustomPicklistValue3)),
				(GetCustomPicklistId(4L), GetCustomPicklistItemId(Input.CustomPicklistValue4)),
				(GetCustomPicklistId(5L), GetCustomPicklistItemId(Input.CustomPicklistValue5)),

				(CustomFieldDefinitionPacketNames.Custom_String1, Input.CustomStringValue01),
				(CustomFieldDefinitionPacketNames.Custom_String2, Input.CustomStringValue02),
				(CustomFieldDefinitionPacketNames.Custom_String3, Input.CustomStringValue03),
				(CustomFieldDefinitionPacketNames.Custom_String4, Input.CustomStringValue04),
				(CustomFieldDefinitionPacketNames.Custom_String5, Input.CustomStringValue05),
				(CustomFieldDefinitionPacketNames.Custom_String6, Input.CustomStringValue06),
				(CustomFieldDefinitionPacketNames.Custom_String7, Input.CustomStringValue07),
				(CustomFieldDefinitionPacketNames.Custom_String8, Input.CustomStringValue08),
				(CustomFieldDefinitionPacketNames.Custom_String9, Input.CustomStringValue09),
				(CustomFieldDefinitionPacketNames.Custom_String10, Input.CustomStringValue10),
				(CustomFieldDefinitionPacketNames.Custom_String11, Input.CustomStringValue11),
				(CustomFieldDefinitionPacketNames.Custom_String12, Input.CustomStringValue12),
				(CustomFieldDefinitionPacketNames.Custom_String13, Input.CustomStringValue13),
				(CustomFieldDefinitionPacketNames.Custom_String14, Input.CustomStringValue14),
				(CustomFieldDefinitionPacketNames.Custom_String15, Input.CustomStringValue15),
				(CustomFieldDefinitionPacketNames.Custom_Text, Input.CustomText),

				(CustomFieldDefinitionPacketNames.Name_Maiden, Input.Name_Maiden),
				(CustomFieldDefinitionPacketNames.Name_Nickname, Input.Name_Nickname),
				(CustomFieldDefinitionPacketNames.Name_DoingBusinessAs, Input.Name_DBA),

				(CustomFieldDefinitionPacketNames.Pronouns, Input.Name_Pronouns),

				(CustomFieldDefinitionPacketNames.Passport_Number, Input.Passport_Number),
				(CustomFieldDefinitionPacketNames.Passport_Country, Input.Passport_Country),
				(CustomFieldDefinitionPacketNames.Passport_Issue_Date, CustomFieldValuePacket.StringValue(Input.Passport_Issued_On)),
				(CustomFieldDefinitionPacketNames.Passport_Expire_Date, CustomFieldValuePacket.StringValue(Input.Passport_Expires_On)),

				(CustomFieldDefinitionPacketNames.Gender, GetGenderId(Input.Gender)),
				(CustomFieldDefinitionPacketNames.Nationality, Input.Nationality),
				(CustomFieldDefinitionPacketNames.AlienRegistrationNumber, Input.AlienRegistrationNumber),
				(CustomFieldDefinitionPacketNames.SocialSecurityNumber, Input.SocialSecurityNumber),

				(CustomFieldDefinitionPacketNames.Arrival_City, Input.Arrival_City),
				(CustomFieldDefinitionPacketNames.Arrival_Region, Input.Arrival_Region),
				(CustomFieldDefinitionPacketNames.Arrival_Date, CustomFieldValuePacket.StringValue(Input.Arrival_Date)),

				(CustomFieldDefinitionPacketNames.Birth_City, Input.Birth_City),
				(CustomFieldDefinitionPacketNames.Birth_Region, Input.Birth_Region),
				(CustomFieldDefinitionPacketNames.Birth_Country, Input.Birth_Country),
				(CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.Birth_Date)),

				(CustomFieldDefinitionPacketNames.Marriage_Status, GetMaritalStatusId(Input.MaritalStatusId)),
				(CustomFieldDefinitionPacketNames.Ethnicity, GetEthnicityId(Input.EthnicityId)),
				(CustomFieldDefinitionPacketNames.EyeColor, GetEyeColorId(Input.EyeColorId)),
				(CustomFieldDefinitionPacketNames.HairColor, GetHairColorId(Input.HairColorId)),

				(CustomFieldDefinitionPacketNames.Race_IsWhite, CustomFieldValuePacket.StringValue(Input.Race_IsWhite)),
				(CustomFieldDefinitionPacketNames.Race_IsAsian, CustomFieldValuePacket.StringValue(Input.Race_IsAsian)),
				(CustomFieldDefinitionPacketNames.Race_IsBlack, CustomFieldValuePacket.StringValue(Input.Race_IsBlack)),
				(CustomFieldDefinitionPacketNames.Race_IsIndian, CustomFieldValuePacket.StringValue(Input.Race_IsIndian)),
				(CustomFieldDefinitionPacketNames.Race_IsHawaiian, CustomFieldValuePacket.StringValue(Input.Race_IsHawaiian)),

				(CustomFieldDefinitionPacketNames.Height, CustomFieldValuePacket.StringValue(Input.Height_Inches)),
				(CustomFieldDefinitionPacketNames.Weight, CustomFieldValuePacket.StringValue(Input.Weight_Pounds)),

				(CustomFieldDefinitionPacketNames.Employer_Code, Input.Employer_Code),
				(CustomFieldDefinitionPacketNames.Employer_TaxNumber, Input.Employer_TaxNumber),
				(CustomFieldDefinitionPacketNames.Employer_Business_Type, Input.Employer_Business_Type),
				(CustomFieldDefinitionPacketNames.Employer_Naics_Number, Input.Employer_Naics_Number),
				(CustomFieldDefinitionPacketNames.Employer_Year_Established, CustomFieldValuePacket.StringValue(Input.Employer_Year_Established)),
				(CustomFieldDefinitionPacketNames.Employer_Employees_Total, Input.Employer_Employees_Total),
				(CustomFieldDefinitionPacketNames.Employer_Employees_USA, Input.Employer_Employees_USA),
				(CustomFieldDefinitionPacketNames.Employer_Income_Gross, Input.Employer_Income_Gross),
				(CustomFieldDefinitionPacketNames.Employer_Income_Net, Input.Employer_Income_Net)
			})
			{
				// The value id pairs recordId with the field, giving one value per field per
				// contact, while the definition id pairs the contact table name with the same
				// field. That definition id is therefore built from the same two inputs for every
				// contact and refers to one shared definition.
				yield return new Frame<CustomFieldValuePacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(new[]
						{
							recordId,
							FieldDefinitionId,
						}),
						Value = FieldValue,
						Parent = PolymorphicIds.From(recordId, tableName),
						CustomFieldDefinition =
						{
							Id = Frame.AggregateId(new[]
							{
								MigrationDbContextTables.ContactPacket,
								FieldDefinitionId,
							}),
						},
					}
				}.CreateIfValid();
			}
		}
	}

	/// <summary>
	/// The contacts come straight from the injected cache.
	/// </summary>
	protected override IAsyncEnumerable<Contact> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
