/*
 * Turns each cached contact aggregate into a stream of storage packets: first the contact itself,
 * then its phone and fax numbers, email addresses, postal addresses and an employer-name custom
 * field value. Each group is produced only when its own include setting is enabled. Child packets
 * point back to the contact through a parent reference built from the contact ID and the contact
 * packet table name, and their IDs include the contact ID.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents
{
	class ContactAgent : Agent<ContactAggregateItem, Include_Any>
	{
		public required Include_Contact Include_Contact { protected get; init; }
		public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
		public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
		public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
		public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

		/// <summary>
		/// GetItemsAsync returns this cache directly as the item source.
		/// </summary>
		public required ContactAggregateItemCache Cache { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactAggregateItem Input, QueryExtractorInputContext InputContext)
		{
			string ID = $"{Input.Id}";
			// Used as the parent type in every child's parent reference and as part of the custom
			// field IDs.
			string ContactParentID = MigrationDbContextTables.ContactPacket;

			UniversalMigrator.Storage.ContactPacketKind Kind = Input.IsCompany ? UniversalMigrator.Storage.ContactPacketKind.Company : UniversalMigrator.Storage.ContactPacketKind.Individual;
			string FirstName = Input.FirstName;
			string MiddleName = Input.MiddleName;
			string LastName = Input.LastName;
			string FullName = String.Empty;

			string CompanyName = String.Empty;

			// Company contacts get no personal name parts, and their FullName is the company name.
			// Individuals get FullName from their name parts and keep the company as CompanyName
			// for the employer custom field.
			if (Kind == UniversalMigrator.Storage.ContactPacketKind.Company)
			{
				FirstName = LastName = MiddleName = String.Empty;
				FullName = Input.Company;
			}
			else
			{
				FullName = new[] { FirstName, MiddleName, LastName }.WhereIsNotBlank().JoinSpace(1);
				CompanyName = Input.Company;
			}

			if (Include_Contact.IsEnabled())
			{
				var Original = new Frame<UniversalMigrator.Storage.ContactPacket>()
				{
					Original =
					{
						Id = ID,
						Kind = Kind,

						FullName = FullName,
						FirstName = FirstName,
						MiddleName = MiddleName,
						LastName = LastName,
					}
				}
				.WithMeta(TargetTimeZone, Input).Create();
				
				yield return Original;
			}

			// PhoneNumbers
			if (Include_ContactPhoneNumber.IsEnabled())
			{
				// Each tuple is (numbers, ID tag, primary flag, location, packet kind). Voice
				// numbers are filed as Home and fax numbers as Work, and every number in both
				// lists is marked primary.
				var PhoneNumbers = new[] 
				{ 
					(Input.PrimaryPhone, PhoneAddressPacketKind.Voice.ToKind(), true, AddressPacketLocation.Home, PhoneAddressPacketKind.Voice), 
					(Input.PrimaryFax, PhoneAddressPacketKind.Fax.ToKind(), true, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax) };

				foreach (var (PhoneNumbersList, PhoneKind, Primary, PhoneAdressPacketKind, PhoneNumberPacketKind) in PhoneNumbers)
				{
					foreach (var (Priority, PhoneNumber) in PhoneNumbersList.WithIndexes())
					{
						// The ID combines the contact ID, the kind tag and the list index, so a
						// voice number and a fax number at the same index, such as index 0, still
						// get different IDs.
						var Phone = new Frame<UniversalMigrator.Storage.PhoneAddressPacket>()
						{
							Original =
							{
								Id = Frame.AggregateId(ID, PhoneKind, $"{Priority}"),
								Kind = PhoneNumberPacketKind,

								DisplayOrder = Priority,
								Location = PhoneAdressPacketKind,
								IsPrimary = Primary,
								PhoneNumber = PhoneNumber,

								Parent = PolymorphicIds.From(ID, ContactParentID)
							}

						}.CreateIfValid();

						yield return Phone;
					}
				}
			}

			// EmailAddresses
			if (Include_ContactEmailAddress.IsEnabled())
			{
				foreach (var (Priority, Email) in Input.Emails.WithIndexes())
				{
					// The ID is built from the contact ID and the address text, so the same
					// address listed twice yields the same ID. Only the address at index 0 is
					// primary.
					var EmailAddress = new Frame<UniversalMigrator.Storage.EmailAddressPacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(ID, Email),

							DisplayOrder = Priority,
							Location = AddressPacketLocation.Work,
							IsPrimary = (Priority == 0),
							Value = Email,

							Parent = PolymorphicIds.From(ID, ContactParentID)
						}

					}.CreateIfValid();

					yield return EmailAddress;
				}
			}

			// PostalAddresses
			if (Include_ContactPostalAddress.IsEnabled())
			{
				foreach (var (Priority, Address) in Input.Addresses.WithIndexes())
				{
					// Here the ID uses only the contact ID and the index, and the label is also
					// derived from the index.
					var PostalAddress = PostalAddressPacket.Create(
						ID,
						ContactParentID,

						Frame.AggregateId(ID, $"{Priority}"),
						Resources.Address_PriorityLabel(Priority),
						UniversalMigrator.Storage.AddressPacketLocation.Other,

						Priority,
						Address);

					yield return PostalAddress;
				}
			}

			// CustomFields
			if (Include_ContactCustomFieldValue.IsEnabled())
			{
				var CustomFieldValues = new[]
				{
					(CustomFieldDefinitionPacketNames.Employer_Name, CompanyName),
				};

				foreach (var (Name, Value) in CustomFieldValues)
				{
					// For company contacts CompanyName is empty, so this value is empty. The
					// definition ID leaves out the contact ID, so the values of all contacts share
					// one definition per field name.
					var cfv = new Frame<CustomFieldValuePacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(ID, ContactParentID, Name),
							Value = Value,
							Parent = PolymorphicIds.From(ID, ContactParentID),
							CustomFieldDefinition = { Id = Frame.AggregateId(ContactParentID, Name) }
						}

					}.CreateIfValid();

					yield return cfv;
				}
			}
		}

		protected override IAsyncEnumerable<ContactAggregateItem> GetItemsAsync(CancellationToken Token)
		{
			return this.Cache;
		}
	}
}
