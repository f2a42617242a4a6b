/*
 * Turns each cached Keap contact record into a stream of migration frames: a person contact
 * packet, then packets for its phone numbers, email addresses, postal addresses, website and
 * employer link. Each group is produced only when its include switch is enabled, so one contact
 * can yield anywhere from no frames to many. Child packets take ids built from the contact id and
 * their position in the source list, and point back to the contact through a polymorphic parent
 * reference. GetItemsAsync supplies the input by handing back the JSON cache as the async
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Keap.Agents;
using UniversalMigrator.Connectivity.Keap;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Keap.Agents
{
	class ContactAgent : Agent<ContactJson, Include_Any>
	{
		public required Include_Contact Include_Contact { protected get; init; }

		public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

		public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

		public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

		public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

		public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

		/// <summary>
		/// The cache is the only source of contacts; whatever it enumerates is what gets converted.
		/// </summary>
		public required JsonCache<ContactJson> Cache { protected get; init; }


		protected override async IAsyncEnumerable<object>
		ConvertItemAsync(ContactJson Input, QueryExtractorInputContext InputContext)
		{
			// packetId is reused by the contact frame, the employer link and every child id, which
			// keeps all of them tied to this one contact.
			string
				packetId = GetContactId(Input),
				parentType = MigrationDbContextTables.ContactPacket;

			// FullName joins only the non-blank name parts with spaces, so given "Ann", a blank
			// middle name and "Lee" it becomes "Ann Lee".
			if (Include_Contact.IsEnabled())
				yield return new Frame<ContactPacket>()
				{
						Original =
						{
								Id = packetId,
								Kind = ContactPacketKind.Person,
								FullName = new[] { Input.Given_Name, Input.Middle_Name, Input.Family_Name }
										.WhereIsNotBlank()
										.JoinSpace(),
								FirstName = Input.Given_Name.Coalesce(),
								MiddleName = Input.Middle_Name.Coalesce(),
								LastName = Input.Family_Name.Coalesce(),
								Created = { At = Input.Date_Created },
								Updated = { At = Input.Last_Updated },
						},
						Source =
						{
								Content = Serialize(Input),
						},
				}.Create();

			// The list position serves as both DisplayOrder and the id suffix, so the first phone
			// gets the id aggregated from packetId and "0". A null list yields no frames. The
			// field label decides the kind, location and primary flag.
			if (Include_ContactPhoneNumber.IsEnabled())
				foreach ((int index, PhoneNumberJson phone) in Input.Phone_Numbers.EmptyIfNull().WithIndexes())
					yield return new Frame<PhoneAddressPacket>()
					{
							Original =
							{
									Id = Frame.AggregateId(packetId, $"{index}"),
									Kind = PhoneAddressPacketKinds.Parse(phone.Field),
									DisplayOrder = index,
									Subject = phone.Field ?? "",
									Location = AddressPacketLocations.Parse(phone.Field),
									IsPrimary = AddressPacketLocations.IsPrimary(phone.Field),
									PhoneNumber = phone.Number ?? "",
									Extension = phone.Extension ?? "",
									Parent = PolymorphicIds.From(packetId, parentType),
							},
					}.Create();

			if (Include_ContactEmailAddress.IsEnabled())
				foreach ((int index, EmailAddressJson email) in Input.Email_Addresses.EmptyIfNull().WithIndexes())
					yield return new Frame<EmailAddressPacket>()
					{
							Original =
							{
									Id = Frame.AggregateId(packetId, $"{index}"),
									DisplayOrder = index,
									Subject = email.Field ?? "",
									Location = AddressPacketLocations.Parse(email.Field),
									IsPrimary = AddressPacketLocations.IsPrimary(email.Field),
									Value = email.Email ?? "",
									Parent = PolymorphicIds.From(packetId, parentType),
							}
					}.Create();

			// PostalCode joins zip and zip-four with a dash only when both are non-blank, so
			// "12345" and "6789" give "12345-6789" while a blank zip-four leaves "12345".
			if (Include_ContactPostalAddress.IsEnabled())
				foreach ((int index, PostalAddressJson postal) in Input.Addresses.EmptyIfNull().WithIndexes())
					yield return new Frame<PostalAddressPacket>()
					{
							Original =
							{
									Id = Frame.AggregateId(packetId, $"{index}"),
									DisplayOrder = index,
									Subject = postal.Field ?? "",
									Location = AddressPacketLocations.Parse(postal.Field),
									IsPrimary = AddressPacketLocations.IsPrimary(postal.Field),
									City = postal.Locality ?? "",
									Region = postal.Region ?? "",
									PostalCode = new[] { postal.Zip_Code, postal.Zip_Four }.WhereIsNotBlank().JoinDash(),
									Country = postal.Country_Code ?? "",
									Parent = PolymorphicIds.From(packetId, parentType),
							},
					}.WithStreets(new[] { postal.Line1 ?? "", postal.Line2 ?? "" }).Create();

			// The website is wrapped in a one-item array and filtered, so there is at most one web
			// frame, with index 0, and none for a blank website.
			if (Include_ContactWebAddress.IsEnabled())
				foreach ((int index, string web) in new[] { Input.Website }.WhereIsNotBlank().ToList().WithIndexes())
					yield return new Frame<WebAddressPacket>()
					{
							Original =
							{
									Id = Frame.AggregateId(packetId, $"{index}"),
									DisplayOrder = index,
									Value = web ?? "",
									Parent = PolymorphicIds.From(packetId, parentType),
							}
					}.Create();

			// Records the contact as employee of the company contact, reusing packetId as the link
			// id. Company may be null, and this frame goes through CreateIfValid instead of
			// Create.
			if (Include_ContactRelatedContact.IsEnabled())
				yield return new Frame<ContactRelatedEntityPacket>()
				{
						Original =
						{
								Id = packetId,
								Parent =
								{
										Type = MigrationDbContextTables.ContactPacket,
										Id = GetCompanyId(Input.Company?.Id),
										Kind = ContactRelatedEntityPacketKind.Employer,
								},
								Child =
								{
										Type = MigrationDbContextTables.ContactPacket,
										Id = packetId,
										Kind = ContactRelatedEntityPacketKind.Employee,
								},
						},
				}.CreateIfValid();
		}


		protected override IAsyncEnumerable<ContactJson> GetItemsAsync(System.Threading.CancellationToken Token)
			=> Cache;
	}
}
