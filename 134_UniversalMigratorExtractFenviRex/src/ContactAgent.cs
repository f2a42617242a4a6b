/*
 * Turns each contact record read from the contact cache into a stream of migration frames: one
 * contact packet, then postal, phone, email and web address packets, then custom field values.
 * Which groups are produced depends on the injected include switches, each checked once per
 * record. Every child frame's id is built from the contact id plus a fixed tag, and every child
 * points back to the contact through a parent id built from that contact id and the contact packet
 * table. GetItemsAsync supplies the records, and the agent base class feeds each one to
 * ConvertItemAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;

#nullable enable
namespace UniversalMigrator.Extract.FenviRex.Agents;

/// <summary>
/// Reads ContactJson items and yields untyped frame objects; all settings arrive through required
/// init-only properties.
/// </summary>
internal class ContactAgent : Agent<ContactJson, Include_Any>
{
	/// <summary>
	/// Each Include_ switch gates one output group in ConvertItemAsync, so turning one off drops
	/// only that group's frames.
	/// </summary>
	public required Include_Contact Include_Contact { init; protected get; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { init; protected get; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { init; protected get; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { init; protected get; }
	public required Include_ContactWebAddress Include_ContactWebAddress { init; protected get; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { init; protected get; }

	/// <summary>
	/// Source of every record; GetItemsAsync hands it back directly, so it must be enumerable
	/// asynchronously as ContactJson.
	/// </summary>
	public required ContactApiCache Cache { init; protected get; }

	/// <summary>
	/// Yields frames in a fixed order: contact first, then postal addresses, phones, email,
	/// website, and custom field values last.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactJson Input,
		QueryExtractorInputContext InputContext)
	{
		// The contact id as a string; it is the contact frame's id and the base of every child
		// frame id.
		var frameId = $"{Input.Id}";
		var parentType = MigrationDbContextTables.ContactPacket;
		// Employer name is taken from CompanyName only for people; for a company record with
		// CompanyName "Acme", employerName is blanked so the company's own name is not stored as
		// its employer.
		var employerName = Input.CompanyName ?? string.Empty;
		if (Input.IsCompany)
			employerName = string.Empty;

		// Child frames below still use frameId as their parent even when this switch is off and no
		// contact frame is yielded here.
		if (Include_Contact.IsEnabled())
		{
			// Nulls become empty strings so every name field on the packet is non-null.
			string prefix = Input.Salutation ?? string.Empty,
				firstName = Input.FirstName ?? string.Empty,
				middleName = Input.MiddleName ?? string.Empty,
				lastName = Input.LastName ?? string.Empty,
				suffix = Input.Suffix ?? string.Empty;

			var typeOf = ContactPacketKind.Person;
			// Full name for a person is built from first, middle and last name only; the prefix
			// and suffix are left out.
			var fullName =
				new[] { Input.FirstName, Input.MiddleName, Input.LastName }.WhereIsNotBlank().JoinSpace();
			// A company keeps none of the personal name parts, and its full name is the company
			// name, or "" if that is null.
			if (Input.IsCompany)
			{
				typeOf = ContactPacketKind.Company;
				prefix = firstName = middleName = lastName = suffix = string.Empty;
				fullName = Input.CompanyName ?? string.Empty;
			}

			// The contact frame goes through Create, while every child frame below goes through
			// CreateIfValid.
			yield return new Frame<ContactPacket>
			{
				Original =
				{
					Id = frameId,
					Kind = typeOf,
					ReferenceCode = Input.Reference ?? string.Empty,
					FullName = fullName,
					Prefix = prefix,
					FirstName = firstName,
					MiddleName = middleName,
					LastName = lastName,
					Suffix = suffix,
					Created =
					{
						At = Input.CreatedTimestamp,
					},
					Updated =
					{
						At = Input.ModifiedTimestamp,
					},
				},
				Source = { Content = Serialize(Input) },
			}.Create();
		}

		if (Include_ContactPostalAddress.IsEnabled())
		{
			// Two fixed slots, mailing and physical; mailing is the primary home address and
			// physical is a non-primary work address.
			foreach (var A in new[]
			         {
				         (AddressLocationId: "MAILING", Subject: SR.ContactPostalAddressMailingAddressTitle,
					         AddressLocation: AddressPacketLocation.Home,
					         Street1: Input.MailingAddressLine1, Street2: Input.MailingAddressLine2, City: Input.MailingCity,
					         Region: Input.MailingStateProvince, PostalCode: Input.MailingPostCode, IsPrimaryAddress: true),
				         (AddressLocationId: "PHYSICAL", Subject: SR.ContactPostalAddressDeliveryAddressTitle,
					         AddressLocation: AddressPacketLocation.Work,
					         Street1: Input.PhysicalAddressLine1, Street2: Input.PhysicalAddressLine2, City: Input.PhysicalCity,
					         Region: Input.PhysicalStateProvince, PostalCode: Input.PhysicalPostCode,
					         IsPrimaryAddress: false),
			         })
			{
				// Both address frames are always built, even for empty slots; nulls become "" and
				// CreateIfValid receives the result.
				yield return new Frame<PostalAddressPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(frameId, A.AddressLocationId),
							Subject = A.Subject,
							Location = A.AddressLocation,
							IsPrimary = A.IsPrimaryAddress,
							City = A.City ?? string.Empty,
							Region = A.Region ?? string.Empty,
							PostalCode = A.PostalCode ?? string.Empty,
							Parent = PolymorphicIds.From(frameId, parentType),
						},
					}
					.WithStreets(new[]
					{
						A.Street1 ?? string.Empty,
						A.Street2 ?? string.Empty,
					})
					.CreateIfValid();
			}
		}

		// Six phone slots: four numbered work phones, a fax and an SMS number.
		if (Include_ContactPhoneNumber.IsEnabled())
		{
			// For numbered phones the area and number are joined with a space after blank parts
			// are filtered out. Interpolating a null area gives "", so a missing area does not
			// leave a stray value in front of the number.
			foreach (var A in new[]
			         {
				         (AddressLocationId: "PHONE1", Location: AddressPacketLocation.Work,
					         Kind: PhoneAddressPacketKind.Phone,
					         DisplayOrder: 1, Label: Input.Phone1Label, CountryCode: Input.Phone1Country,
					         PhoneNumber: new[]
					         {
						         $"{Input.Phone1Area}",
						         Input.Phone1Number ?? string.Empty,
					         }.WhereIsNotBlank().JoinSpace()),
				         (AddressLocationId: "PHONE2", Location: AddressPacketLocation.Work,
					         Kind: PhoneAddressPacketKind.Phone,
					         DisplayOrder: 2, Label: Input.Phone2Label, CountryCode: Input.Phone2Country,
					         PhoneNumber: new[]
					         {
						         $"{Input.Phone2Area}",
						         Input.Phone2Number ?? string.Empty,
					         }.WhereIsNotBlank().JoinSpace()),
				         (AddressLocationId: "PHONE3", Location: AddressPacketLocation.Work,
					         Kind: PhoneAddressPacketKind.Phone,
					         DisplayOrder: 3, Label: Input.Phone3Label, CountryCode: Input.Phone3Country,
					         PhoneNumber: new[]
					         {
						         $"{Input.Phone3Area}",
						         Input.Phone3Number ?? string.Empty,
					         }.WhereIsNotBlank().JoinSpace()),
				         (AddressLocationId: "PHONE4", Location: AddressPacketLocation.Work,
					         Kind: PhoneAddressPacketKind.Phone,
					         DisplayOrder: 4, Label: Input.Phone4Label, CountryCode: Input.Phone4Country,
					         PhoneNumber: new[]
					         {
						         $"{Input.Phone4Area}",
						         Input.Phone4Number ?? string.Empty,
					         }.WhereIsNotBlank().JoinSpace()),
				         (AddressLocationId: "FAX", Location: AddressPacketLocation.Work,
					         Kind: PhoneAddressPacketKind.Fax,
					         DisplayOrder: 0, Label: null, CountryCode: null, PhoneNumber: Input.Fax),
				         (AddressLocationId: "SMS", Location: AddressPacketLocation.Other,
					         Kind: PhoneAddressPacketKind.Phone,
					         DisplayOrder: 0, Label: null, CountryCode: null, PhoneNumber: Input.Sms),
			         })
			{
				// The location is parsed from the slot's label, with the slot's fixed location
				// passed in too; fax and SMS slots have a null label.
				var location = AddressPacketLocations.Parse(A.Label, A.Location);
				// The phone kind is derived from the label in the same way, so a label can change
				// the kind of a numbered phone.
				var packetCounter = PhoneAddressPacketKinds.Parse(A.Label, A.Kind);
				// Fax and SMS have display order 0 and null label and country code, which become
				// "" after the null handling and Trim below.
				yield return new Frame<PhoneAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(frameId, A.AddressLocationId),
						Kind = packetCounter,
						DisplayOrder = A.DisplayOrder,
						Subject = (A.Label ?? string.Empty).Trim(),
						Location = location,
						CountryCode = $"{A.CountryCode}".Trim(),
						PhoneNumber = (A.PhoneNumber ?? string.Empty).Trim(),
						Parent = PolymorphicIds.From(frameId, parentType),
					},
				}.CreateIfValid();
			}
		}

		// Single email slot: the contact's one email as a work address with display order 1.
		if (Include_ContactEmailAddress.IsEnabled())
		{
			foreach (var A in new[]
			         {
				         (AddressLocationId: "EMAIL", Location: AddressPacketLocation.Work, DisplayOrder: 1,
					         EmailAddress: Input.Email),
			         })
			{
				// The email is trimmed and a null email becomes ""; CreateIfValid receives the
				// result.
				yield return new Frame<EmailAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(frameId, A.AddressLocationId),
						DisplayOrder = A.DisplayOrder,
						Location = A.Location,
						Value = (A.EmailAddress ?? string.Empty).Trim(),
						Parent = PolymorphicIds.From(frameId, parentType),
					},
				}.CreateIfValid();
			}
		}

		// Single website slot, built the same way as the email slot.
		if (Include_ContactWebAddress.IsEnabled())
		{
			foreach (var A in new[]
			         {
				         (AddressLocationId: "WEBSITE", Location: AddressPacketLocation.Work, DisplayOrder: 1,
					         WebAddress: Input.Website),
			         })
			{
				// The website value is trimmed and null becomes "", as for email.
				yield return new Frame<WebAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(frameId, A.AddressLocationId),
						DisplayOrder = A.DisplayOrder,
						Location = A.Location,
						Value = (A.WebAddress ?? string.Empty).Trim(),
						Parent = PolymorphicIds.From(frameId, parentType),
					},
				}.CreateIfValid();
			}
		}

		// Each custom field value id is the contact id plus the field name, and it points at the
		// definition that StaticDataAgent makes from the contact table and that name. Dates and flags go through StringValue so that all
		// values are stored as strings. A null value becomes "", and CreateIfValid then decides
		// whether the frame is kept.
		if (Include_ContactCustomFieldValue.IsEnabled())
			foreach (var A in new[]
			         {
				         (ValueId: CustomFieldDefinitionPacketNames.Birth_Country, Value: Input.CountryIdOfBirth),
				         (ValueId: CustomFieldDefinitionPacketNames.Birth_Date,
					         Value: CustomFieldValuePacket.StringValue(Input.BirthTimestamp)),
				         (ValueId: CustomFieldDefinitionPacketNames.Citizenship_Country,
					         Value: Input.CitizenOfCountryId),
				         (ValueId: CustomFieldDefinitionPacketNames.Death_Date,
					         Value: CustomFieldValuePacket.StringValue(Input.DeathTimestamp)),
				         (ValueId: CustomFieldDefinitionPacketNames.Death_IsDeceased,
					         Value: CustomFieldValuePacket.StringValue(Input.IsDeceased)),
				         (ValueId: CustomFieldDefinitionPacketNames.Employer_Name, Value: employerName),
				         (ValueId: CustomFieldDefinitionPacketNames.Gender, Value: Input.Gender),
				         (ValueId: CustomFieldDefinitionPacketNames.Language_Native, Value: Input.PrimaryLanguage),
				         (ValueId: CustomFieldDefinitionPacketNames.Marriage_Status,
					         Value: Input.MaritalStatus),
				         (ValueId: CustomFieldDefinitionPacketNames.Medical_Disability_Type,
					         Value: Input.DisabilityStatus),
				         (ValueId: CustomFieldDefinitionPacketNames.Name_AlsoKnownAs, Value: Input.Aliases),
				         (ValueId: CustomFieldDefinitionPacketNames.Name_Nickname, Value: Input.PreferredName),
				         (ValueId: CustomFieldDefinitionPacketNames.Occupation, Value: Input.Occupation),
				         (ValueId: CustomFieldDefinitionPacketNames.Orientation, Value: Input.GenderTypeName),
				         (ValueId: CustomFieldDefinitionPacketNames.Race, Value: Input.CulturalIdentity),
				         (ValueId: CustomFieldDefinitionPacketNames.Tax_IdentificationNumber, Value: Input.TaxNumber),
			         })
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(frameId, A.ValueId),
						Value = A.Value ?? string.Empty,
						Parent = PolymorphicIds.From(frameId, parentType),
						CustomFieldDefinition = { Id = Frame.AggregateId(parentType, A.ValueId) },
					},
				}.CreateIfValid();
	}

	/// <summary>
	/// The token is not used here; items come straight from Cache.
	/// </summary>
	protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
