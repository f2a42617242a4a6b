/*
 * Converts one legacy other-attorney row into a stream of storage packets: a contact, a postal
 * address, phone numbers, email addresses, a matter participation, a contact category membership
 * and custom field values. Each group is yielded only when its matching Include_ switch is
 * enabled. Child packets build their own Id from the row's person id but point their Parent or
 * Participant at the company id. So when the row links to another contact, everything attaches to
 * that linked contact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TL = UniversalMigrator.Extract.TrialWorks.Legacy;
using TS = UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TrialWorks.Agents
{
	internal class ContactAgent_OtherAtty : Agent<TL.Contact_OtherAtty, UniversalMigrator.Agents.Include_Any>
	{
		/// <summary>
		/// Each switch is set when the agent is constructed and is read only through IsEnabled
		/// below. Turning one off drops only that packet group, and child packets still reference
		/// contactCompanyId even when no ContactPacket is yielded.
		/// </summary>
		public required UniversalMigrator.Agents.Include_Contact Include_Contact
		{
			protected get;
			init;
		}
		public required UniversalMigrator.Agents.Include_ContactPostalAddress Include_ContactPostalAddress
		{
			protected get;
			init;
		}
		public required UniversalMigrator.Agents.Include_ContactPhoneNumber Include_ContactPhoneNumber
		{
			protected get;
			init;
		}
		public required UniversalMigrator.Agents.Include_ContactEmailAddress Include_ContactEmailAddress
		{
			protected get;
			init;
		}
		public required UniversalMigrator.Agents.Include_MatterParticipatingContact Include_MatterParticipatingContact
		{
			protected get;
			init;
		}
		public required UniversalMigrator.Agents.Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact
		{
			protected get;
			init;
		}
		public required UniversalMigrator.Agents.Include_ContactCustomFieldValue Include_ContactCustomFieldValue
		{
			protected get;
			init;
		}
		protected override async IAsyncEnumerable<object> ConvertItemAsync(TL::Contact_OtherAtty Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
		{
			var contactPersonId = Id_Contact_OtherAtty(Input.Id);
			// Takes the first non-blank of the linked contact id and the row's own id. When the
			// row has no linked contact, this equals contactPersonId.
			var contactCompanyId = new[] { Id_Contact_Contacts(Input.ContactId_Contacts), contactPersonId }.WhereIsNotBlank().Coalesce();
			var type = TS::MigrationDbContextTables.ContactPacket;
			// True only when the two ids match, which is the only case that yields a
			// ContactPacket. A row linked to another contact adds its details to that contact
			// without creating a duplicate one.
			var isPrimaryPerson = contactCompanyId == contactPersonId;
			var name = Input.FullName;
			// Parsing runs before the blank check, so its outputs are overwritten when the
			// fallback below applies.
			TS::ContactPacket.ParsePersonName(Input.FullName, out var nameKindPerson, out var prefix, out var firstName, out var middleName, out var lastName, out var suffix);
			var workCompany = Input.Work_Company;
			// With no person name, the contact becomes an organization named after the work
			// company, and all person name parts are set to null.
			if (name.IsBlank())
			{
				// Fall back to company name
				name = Input.Work_Company;
				nameKindPerson = TS::ContactPacketKind.Organization;

				prefix = StringExtensions.NullString;
				firstName = StringExtensions.NullString;
				middleName = StringExtensions.NullString;
				lastName = StringExtensions.NullString;
				suffix = StringExtensions.NullString;
			}

			if (Include_Contact.IsEnabled() && isPrimaryPerson)
			{
				yield return new TS::ContactPacket
				{
					Id = contactCompanyId,
					Kind = nameKindPerson,
					FullName = name,
					Prefix = prefix,
					FirstName = firstName,
					MiddleName = middleName,
					LastName = lastName,
					Suffix = suffix,
				}.Create();
			}

			if (Include_ContactPostalAddress.IsEnabled())
			{
				var addressLines = Input.Address_Lines.SplitLine(StringSplitOptions.RemoveEmptyEntries);
				var addressLine1 = addressLines.Skip(0).Coalesce();
				var addressLine2 = addressLines.Skip(1).Coalesce();
				var addressLine3 = addressLines.Skip(2).Coalesce();
				var addressLine4 = addressLines.Skip(3).Coalesce();
				yield return new TS::PostalAddressPacket
				{
					// The address Id is the person id itself, so each row yields at most one
					// address.
					Id = contactPersonId,

					City = Input.Address_City,
					Region = Input.Address_Region,
					PostalCode = Input.Address_PostalCode,
					County = Input.Address_County,

					Parent = TS::PolymorphicIds.From(contactCompanyId, type),
				}.WithStreets(addressLine1, addressLine2, addressLine3, addressLine4).CreateIfValid();
			}

			if (Include_ContactPhoneNumber.IsEnabled())
			{
				// Fax and work share display order 1 and location Work; only the
				// PhoneAddressPacketIds value keeps their aggregate Ids apart.
				foreach (var (pairedNumber, pairedNumberExtension, pairedNumberLocation, pairedNumberKind, phoneNumberDisplayOrder, phoneNumberId) in new[]
				{
					(Input.Phone_Fax,  StringExtensions.NullString,  TS::AddressPacketLocation.Work,   TS::PhoneAddressPacketKind.Fax,  1, TS::PhoneAddressPacketIds.Fax),
					(Input.Phone_Work, StringExtensions.NullString,  TS::AddressPacketLocation.Work,   TS::PhoneAddressPacketKind.Office, 1, TS::PhoneAddressPacketIds.Work),
				})
				{
					yield return new TS::PhoneAddressPacket
					{
						Id = TS::Frame.AggregateId(contactPersonId, phoneNumberId),
						Kind = pairedNumberKind,
						DisplayOrder = phoneNumberDisplayOrder,
						Location = pairedNumberLocation,
						PhoneNumber = pairedNumber,
						Extension = pairedNumberExtension,
						Parent = TS::PolymorphicIds.From(contactCompanyId, type),
					}.CreateIfValid();
				}
			}

			if (Include_ContactEmailAddress.IsEnabled())
			{
				// Both emails are flagged primary. The work email is keyed by the Other id and the
				// service email by the Office id, with display orders 1 and 2.
				foreach (var (pairedEmail, pairedEmailLocation, emailDisplayOrder, emailId, emailIsPrimary) in new[]
				{
					(Input.Email_Work,    TS::AddressPacketLocation.Work,   1, TS::EmailAddressPacketIds.Other,  true),
					(Input.Email_Service, TS::AddressPacketLocation.Work,   2, TS::EmailAddressPacketIds.Office, true),
				})
				{
					yield return new TS::EmailAddressPacket
					{
						Id = TS::Frame.AggregateId(contactPersonId, emailId),
						DisplayOrder = emailDisplayOrder,
						Location = pairedEmailLocation,
						IsPrimary = emailIsPrimary,
						Value = pairedEmail,
						Parent = TS::PolymorphicIds.From(contactCompanyId, type),
					}.CreateIfValid();
				}
			}

			if (Include_MatterParticipatingContact.IsEnabled())
			{
				// A one-entry table whose include flag is always true, so exactly one
				// participation is attempted, with the OpposingAttorney role.
				foreach (var (participatingCategoryId, participatingCategoryIsIncluded, participatingCategoryRole) in new[]
				{
					(TS::ParticipatingContactCategory_SpecialIds.OtherAttorney, true, TS::CustomFieldDefinitionPacketNames.OpposingAttorney),
				})
				{
					if (participatingCategoryIsIncluded)
					{
						yield return new TS::MatterParticipatingEntityPacket
						{
							Id = TS::Frame.AggregateId(contactPersonId, participatingCategoryId),
							Matter = { Id = Id_Matter_CaseTable(Input.MatterId) },
							Participant = { Type = type, Id = contactCompanyId, Role = participatingCategoryRole },
						}.CreateIfValid();
					}
				}
			}

			if (Include_ContactCategoryParticipatingContact.IsEnabled())
			{
				yield return new TS::ContactCategoryParticipatingEntityPacket
				{
					// Reuses the person id as the packet Id; the category is always
					// OpposingAttorney.
					Id = contactPersonId,
					ContactCategory = { Id = TS::CustomFieldDefinitionPacketNames.OpposingAttorney },
					Participant = { Type = type, Id = contactCompanyId },
				}.CreateIfValid();
			}

			if (Include_ContactCustomFieldValue.IsEnabled())
			{
				foreach (var (customFieldDefinitionId, customFieldValue) in new[]
				{
					(TS::CustomFieldDefinitionPacketNames.Employer_Name, TS::CustomFieldValuePacket.StringValue(workCompany)),
					(TS::CustomFieldDefinitionPacketNames.BarNumber,     TS::CustomFieldValuePacket.StringValue(Input.Custom_BarNumber)),
				})
				{
					yield return new TS::CustomFieldValuePacket
					{
						// Combining the person id with the definition id gives each field value on
						// a row its own Id.
						Id = TS::Frame.AggregateId(contactPersonId, customFieldDefinitionId),
						Value = customFieldValue,
						Parent = TS::PolymorphicIds.From(contactCompanyId, type),
						CustomFieldDefinition = { Id = customFieldDefinitionId },
					}.CreateIfValid();
				}
			}
		}
	}
}
