/*
 * Reads contact summaries from the cache, fetches each contact's full detail from the LollyLaw API
 * and turns it into a stream of packets: the contact itself, a note, email addresses, phone
 * numbers, a website, social links, postal addresses and custom field values. Each of these groups
 * is switched on or off by its own include setting. Every child packet points back to the contact
 * through a parent ID built from the contact ID and the ContactPacket table. When the detail
 * lookup returns null, the contact yields a single error packet and nothing else.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LollyLaw;
using UniversalMigrator.Connectivity.LollyLaw;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LollyLaw.Agents
{
	internal class ContactAgent : Agent<ContactSummaryJson, Include_Any>
	{
		/// <summary>
		/// Each include switch gates one packet group in ConvertItemAsync. Being required, all of
		/// them must be set when the agent is created.
		/// </summary>
		public required Include_Contact Include_Contact { protected get; init; }

		public required Include_ContactNote Include_ContactNote { protected get; init; }

		public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

		public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

		public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

		public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

		public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }

		public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

		/// <summary>
		/// The cache is the source of items, returned as-is by GetItemsAsync.
		/// </summary>
		public required ContactSummaryApiCache Cache { protected get; init; }

		protected override int? Maximum_Concurrent_Items()
		{
			// Each item costs one detail request, so concurrency is capped by the shared
			// web-request limit.
			return AgentConcurrency.WebRequests;
		}

		protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactSummaryJson Group, QueryExtractorInputContext InputContext, AgentContext AgentContext)
		{
			// This ID is the contact packet's own ID and also the base from which every child
			// packet's ID is derived.
			var Id = AgentHelpers.GetContactId(Group.Id);
			// The table name is combined with the contact ID to form every child's parent
			// reference, and with field names to form custom field definition IDs.
			var Parent_Id = MigrationDbContextTables.ContactPacket;

			var detail = await AgentContext.ApiClient.Contact.GetAsync(Group.Id).DefaultAwait();

			if (detail is null)
			{
				var frame = new Frame<ErrorPacket>();

				// A random ID keeps this error packet from taking the contact's own ID.
				frame.Original.Id = Frame.RandomId();
				frame.Original.Subject = "LollyLaw - Contact " + Group.Id ;
				frame.Original.Parent = PolymorphicIds.From(Id, Parent_Id);

				yield return frame.Create();

				// Everything below reads detail, so the item stops here once the error is
				// reported.
				yield break;
			}


			if (Include_Contact.IsEnabled())
			{
				var status = AgentHelpers.GetPacketStatus(detail);

				var firstName = detail.FirstName ?? "";
				var middleName = detail.MiddleName ?? "";
				var lastName = detail.LastName ?? "";
				// For organizations the company name is the full name; for persons it is replaced
				// below.
				var fullName = detail.Company ?? "";

				var kind = ContactPacketKind.Organization;

				if (detail.Person)
				{
					// Blank parts are dropped before joining, so "Ana", "" and "Ruiz" give "Ana
					// Ruiz" with no double space.
					fullName = new[] { firstName, middleName, lastName }.WhereIsNotBlank().JoinSpace();
					kind = ContactPacketKind.Person;
				}
				else
				{
					// Organizations keep only the company as the full name and carry no personal
					// name parts.
					firstName = "";
					middleName = "";
					lastName = "";
				}

				var frame = new Frame<ContactPacket>();

				frame.Original.Status = status;
				frame.Original.Id = Id;
				frame.Original.Kind = kind;
				frame.Original.FullName = fullName;
				frame.Original.FirstName = firstName;
				frame.Original.MiddleName = middleName;
				frame.Original.LastName = lastName;
				frame.Source.Content = Serialize(detail);
				frame.Source.View_Url = GetViewUrl(detail);

				yield return frame.WithMeta(detail).Create();
			}

			if (Include_ContactNote.IsEnabled())
			{
				var frame = new Frame<NotePacket>();

				// At most one note exists per contact, so it reuses the contact ID. CreateIfValid
				// decides whether a note still yields a packet.
				frame.Original.Id = Id;
				frame.Original.Description = (detail.MetaData?.Notes).FromHtmlOrText();
				frame.Original.Parent = PolymorphicIds.From(Id, Parent_Id);

				yield return frame.CreateIfValid();
			}

			if (Include_ContactEmailAddress.IsEnabled())
			{
				// A missing metadata block or email list gives no packets. The list position
				// serves both as the ID suffix and as the display order.
				foreach (var (index, item) in (detail.MetaData?.Emails).EmptyIfNull().WithIndexes())
				{
					var frame = new Frame<EmailAddressPacket>();

					// The first email of a contact gets the contact ID aggregated with "0", the
					// second with "1", and so on.
					frame.Original.Id = Frame.AggregateId(Id, $"{index}");
					frame.Original.DisplayOrder = index;
					frame.Original.Subject = item.Description ?? "";
					frame.Original.Location = AddressPacketLocations.Parse(item.Description);
					frame.Original.IsPrimary = item.Primary;
					frame.Original.Value = item.Email ?? "";
					frame.Original.Parent = PolymorphicIds.From(Id, Parent_Id);

					yield return frame.Create();
				}
			}

			if (Include_ContactPhoneNumber.IsEnabled())
			{
				foreach (var (index, item) in (detail.MetaData?.PhoneNums).EmptyIfNull().WithIndexes())
				{
					// The location is taken from Type first, then from Description, and falls back
					// to Other when neither parses.
					var location = AddressPacketLocations.TryParse(item.Type) ?? AddressPacketLocations.TryParse(item.Description) ?? AddressPacketLocation.Other;
					var kind = PhoneAddressPacketKind.Phone;
					var frame = new Frame<PhoneAddressPacket>();

					frame.Original.Id = Frame.AggregateId(Id, $"{index}");
					frame.Original.Kind = kind;
					frame.Original.DisplayOrder = index;
					frame.Original.Subject = item.Description ?? "";
					frame.Original.Location = location;
					frame.Original.IsPrimary = item.Primary;
					frame.Original.CountryCode = item.DialingCode ?? "";
					frame.Original.PhoneNumber = item.Number ?? "";
					frame.Original.Extension = item.Ext ?? "";
					frame.Original.Parent = PolymorphicIds.From(Id, Parent_Id);

					yield return frame.Create();
				}
			}

			if (Include_ContactWebAddress.IsEnabled())
			{
				var frame = new Frame<WebAddressPacket>();

				// Only one website exists per contact, so it reuses the contact ID.
				frame.Original.Id = Id;
				frame.Original.Value = detail.MetaData?.Website ?? "";
				frame.Original.Parent = PolymorphicIds.From(Id, Parent_Id);

				yield return frame.CreateIfValid();
			}

			if (Include_ContactSocialAddress.IsEnabled())
			{
				// Each platform has a fixed slot whose suffix keys the packet ID, so IDs do not
				// shift when one link is missing.
				var items = new[]
				{
					(Suffix: "social_link_1", Platform: SocialAddressPacketPlatforms.X, Alias: detail.MetaData?.TwitterLink),
					(Suffix: "social_link_2", Platform: SocialAddressPacketPlatforms.Facebook, Alias: detail.MetaData?.FbLink),
				};

				foreach (var item in items)
				{
					var frame = new Frame<SocialAddressPacket>();

					frame.Original.Id = Frame.AggregateId(Id, item.Suffix);
					frame.Original.Alias = item.Alias ?? "";
					frame.Original.Platform = item.Platform;
					frame.Original.Parent = PolymorphicIds.From(Id, Parent_Id);

					yield return frame.CreateIfValid();
				}
			}

			if (Include_ContactPostalAddress.IsEnabled())
			{
				// The primary address is always considered. The mailing address only counts when
				// SameAddress is explicitly false; with no metadata the comparison is null ==
				// false, which is false, so it is skipped.
				var items = new[]
				{
					(Suffix: "social_link_1", Subject: "Primary Address", Location: AddressPacketLocation.Home, Address: detail.MetaData?.PrimaryAddress, IsValid: true),
					(Suffix: "social_link_2", Subject: "Mailing Address", Location: AddressPacketLocation.Work, Address: detail.MetaData?.MailingAddress, IsValid: detail.MetaData?.SameAddress == false),
				};

				foreach (var item in items)
				{
					var address = item.Address;

					// Addresses that are switched off or absent are skipped.
					if (!item.IsValid || address is null)
					{
						continue;
					}

					var frame = new Frame<PostalAddressPacket>();

					frame.Original.Id = Frame.AggregateId(Id, item.Suffix);
					frame.Original.Subject = item.Subject ?? "";
					frame.Original.Location = item.Location;
					frame.Original.AttentionTo = address.InCareOf ?? "";
					frame.Original.City = address.CityOrTown ?? "";
					// The first non-blank value wins: State "" with Province "Ontario" gives
					// "Ontario".
					frame.Original.Region = new[] { address.State, address.Province }.WhereIsNotBlank().Coalesce();
					frame.Original.PostalCode = new[] { address.PostalCode, address.ZipCode }.WhereIsNotBlank().Coalesce();
					frame.Original.Country = address.Country ?? "";
					frame.Original.Parent = PolymorphicIds.From(Id, Parent_Id);

					// The street and apartment number are passed as the street lines, in that
					// order.
					yield return frame
						.WithStreets([address.Street ?? "", address.ApartmentNo ?? ""])
						.CreateIfValid();
				}
			}

			if (Include_ContactCustomFieldValue.IsEnabled())
			{
				// Employer is filled only for persons, since an organization's company has already
				// become its full name.
				var employer_name = detail.Person ? detail.Company : "";

				// Values are typed as object so that dates and strings can both go through
				// StringValue.
				var items = new (string Suffix, object Value)[]
				{
					(Suffix: CustomFieldDefinitionPacketNames.AlienRegistrationNumber, Value: detail.AlienNo),
					(Suffix: CustomFieldDefinitionPacketNames.Birth_City, Value: detail.CityOfBirth),
					(Suffix: CustomFieldDefinitionPacketNames.Birth_Country, Value: detail.CountryOfBirth),
					(Suffix: CustomFieldDefinitionPacketNames.Birth_Date, Value: detail.DoB),
					(Suffix: CustomFieldDefinitionPacketNames.Birth_Date_Approximate, Value: detail.DoBStr),
					(Suffix: CustomFieldDefinitionPacketNames.Birth_Region, Value: detail.ProvinceOfBirth),
					(Suffix: CustomFieldDefinitionPacketNames.Employer_Name, Value: employer_name),
					(Suffix: CustomFieldDefinitionPacketNames.Ethnicity, Value: detail.MetaData?.Biometrics?.Ethnicity),
					(Suffix: CustomFieldDefinitionPacketNames.EyeColor, Value: detail.MetaData?.Biometrics?.EyeColor),
					(Suffix: CustomFieldDefinitionPacketNames.Gender, Value: detail.MetaData?.Biometrics?.Gender),
					(Suffix: CustomFieldDefinitionPacketNames.HairColor, Value: detail.MetaData?.Biometrics?.HairColor),
					(Suffix: CustomFieldDefinitionPacketNames.Language_Native, Value: detail.MetaData?.Biometrics?.PreferredLanguage),
					(Suffix: CustomFieldDefinitionPacketNames.Name_Nickname, Value: detail.MetaData?.Biometrics?.PrefName),
					(Suffix: CustomFieldDefinitionPacketNames.Referral_Type, Value: detail.MetaData?.Cms?.HowDidYouHearAboutUs),
					(Suffix: CustomFieldDefinitionPacketNames.ReferredBy_Name, Value: detail.MetaData?.Cms?.ReferralName),
					(Suffix: CustomFieldDefinitionPacketNames.Religion, Value: detail.MetaData?.Biometrics?.Religion),
					(Suffix: CustomFieldDefinitionPacketNames.SocialSecurityNumber, Value: detail.MetaData?.Ssn),
				};

				foreach (var item in items)
				{
					var frame = new Frame<CustomFieldValuePacket>();

					frame.Original.Id = Frame.AggregateId(Id, item.Suffix);
					frame.Original.Value = CustomFieldValuePacket.StringValue(item.Value);
					frame.Original.Parent = PolymorphicIds.From(Id, Parent_Id);
					// The definition ID uses the table name rather than the contact ID, so every
					// contact's value for one field points at the same definition.
					frame.Original.CustomFieldDefinition.Id = Frame.AggregateId(Parent_Id, item.Suffix);

					yield return frame.CreateIfValid();
				}
			}
		}

		protected override IAsyncEnumerable<ContactSummaryJson> GetItemsAsync(CancellationToken Token)
		{
			// The cache itself is the async sequence of summaries, and the token is not passed to
			// it here.
			return Cache;
		}
	}
}
