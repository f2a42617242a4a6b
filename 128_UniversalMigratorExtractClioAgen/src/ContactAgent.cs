/*
 * Converts one source contact into a stream of migration packets: the contact itself, then its
 * postal addresses, phone numbers, email addresses, web sites, instant messengers, custom field
 * values, employer link and tag links. Each group is yielded only when its include flag is
 * enabled, checked through FlagOptions.IsEnabled with a default of false. Every child packet
 * points back to the contact through a parent id built from the contact id and the ContactPacket
 * table type. GetItemsAsync supplies the contacts by returning the Cache as the async sequence.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

/// <summary>
/// Each Include_* property is a flag object that gates exactly one packet group in
/// ConvertItemAsync; Include_ContactCustomFieldValue gates two groups.
/// </summary>
internal class ContactAgent
	: Agent<ContactJson, Include_Any> {

	public required Include_Contact Include_Contact { protected get; init; }

	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

	public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }

	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

	public required Include_TagRelatedContact Include_TagRelatedContact { protected get; init; }

	/// <summary>
	/// Returned as-is by GetItemsAsync, so it must enumerate asynchronously as ContactJson.
	/// </summary>
	public required ContactApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		ContactJson Input,
		QueryExtractorInputContext InputContext,
		CachedApiClient ApiClient) {

		// The contact id in string form is reused as the contact packet id, as every child's
		// parent id and as part of the aggregate ids below, which keeps all packets linked to the
		// same contact.
		var id = $"{Input.Id}";
		var type = MigrationDbContextTables.ContactPacket;

		// A Company type becomes an Organization; every other type, including any unlisted value,
		// becomes a Person.
		if (FlagOptions.IsEnabled(Include_Contact, false)) {
			yield return new Frame<ContactPacket>() {
				Original = {
					Id = id,
					Kind = Input.Type switch {
						ContactType.Company => ContactPacketKind.Organization,
						_ => ContactPacketKind.Person
					},

					FullName = Input.Name.Coalesce(),
					Prefix = Input.Prefix.Coalesce(),
					FirstName = Input.First_Name.Coalesce(),
					MiddleName = Input.Middle_Name.Coalesce(),
					LastName = Input.Last_Name.Coalesce(),
					Title = Input.Title.Coalesce()
				},
				Source = {
					Content = Serialize(Input),
					View_Url = this.GetViewUrl(Input)
				}
			}
				.WithMeta(Input)
				.Create();
		}

		if (FlagOptions.IsEnabled(Include_ContactPostalAddress, false)) {
			// EmptyIfNull makes a null address list yield nothing, and the index from WithIndexes
			// becomes DisplayOrder, so order follows the source list.
			foreach (var (index, item) in Input.Addresses.EmptyIfNull().WithIndexes()) {

				var location = AddressPacketLocation.Other;

				// Only exact matches against the work, home and billing names change the location;
				// any other name, including null, stays Other.
				if (AddressNames.WorkText.Equals(item.Name)) {
					location = AddressPacketLocation.Work;
				} else if (AddressNames.HomeText.Equals(item.Name)) {
					location = AddressPacketLocation.Home;
				} else if (AddressNames.BillingText.Equals(item.Name)) {
					location = AddressPacketLocation.Billing;
				}

				// The single street value is passed as a one-element list, with a null street
				// coalesced first.
				var entry = new Frame<PostalAddressPacket>() {
					Original = {
						Id = $"{item.Id}",

						DisplayOrder = index,
						Subject = item.Name ?? Coalesce.String(),

						Location = location,
						IsPrimary = item.Primary,

						City = item.City ?? Coalesce.String(),
						Region = item.Province ?? Coalesce.String(),
						PostalCode = item.Postal_Code ?? Coalesce.String(),
						Country = item.Country ?? Coalesce.String(),
						Parent = PolymorphicIds.From(id, type),

						Created = { At = item.Created_At},
						Updated = { At = item.Updated_At}
					},
					Source = {
						Content = Serialize(item)
					}
				}
					.WithStreets([item.Street ?? Coalesce.String()])
					.CreateIfValid();

				yield return entry;
			} //for each
		} //if include

		if (FlagOptions.IsEnabled(Include_ContactPhoneNumber, false)) {
			foreach (var (index, item) in Input.Phone_Numbers.EmptyIfNull().WithIndexes()) {

				// Fax maps to a Work location with Fax kind, pager to Mobile with Pager kind and
				// Skype to Mobile with Other kind; a name matching none of the listed names falls
				// to Other and Other.
				var (location, kind) = item.Name switch {
					var item1 when PhoneNumberJsonNames.UnknownText.Equals(item1) => (AddressPacketLocation.Unknown, PhoneAddressPacketKind.Unknown),
					var item1 when PhoneNumberJsonNames.WorkText.Equals(item1) => (AddressPacketLocation.Work, PhoneAddressPacketKind.Voice),
					var item1 when PhoneNumberJsonNames.HomeText.Equals(item1) => (AddressPacketLocation.Home, PhoneAddressPacketKind.Voice),
					var item1 when PhoneNumberJsonNames.OtherText.Equals(item1) => (AddressPacketLocation.Other, PhoneAddressPacketKind.Voice),
					var item1 when PhoneNumberJsonNames.MobileText.Equals(item1) => (AddressPacketLocation.Mobile, PhoneAddressPacketKind.Voice),
					var item1 when PhoneNumberJsonNames.FaxText.Equals(item1) => (AddressPacketLocation.Work, PhoneAddressPacketKind.Fax),
					var item1 when PhoneNumberJsonNames.PagerText.Equals(item1) => (AddressPacketLocation.Mobile, PhoneAddressPacketKind.Pager),
					var item1 when PhoneNumberJsonNames.SkypeText.Equals(item1) => (AddressPacketLocation.Mobile, PhoneAddressPacketKind.Other),
					_ => (AddressPacketLocation.Other, PhoneAddressPacketKind.Other)
				};

				// The number is trimmed before the blank check, so whitespace-only numbers are
				// skipped too.
				var number = item.Number.TrimSafe();

				// The skip happens after indexing, so DisplayOrder keeps the source position: with
				// numbers at indexes 0, 1 and 2 where index 1 is blank, packets get DisplayOrder 0
				// and 2.
				if (!number.IsNotBlank()) {
					//numbers of no value have no value since they do not have a number
					continue;
				}

				var entry = new Frame<PhoneAddressPacket>() {
					Original = {
						Id = $"{item.Id}",
						Kind = kind,

						DisplayOrder = index,
						Subject = item.Name ?? Coalesce.String(),

						Location = location,
						IsPrimary = item.Primary,

						PhoneNumber = number ?? Coalesce.String(),
						Parent = PolymorphicIds.From(id, type),

						Created = { At = item.Created_At },
						Updated = { At = item.Updated_At }
					},
					Source = {
						Content = Serialize(item)
					}
				}
					.CreateIfValid();

				yield return entry;
			} //for each
		} //if include

		//https://support.clio.com/hc/en-us/articles/28236059655959-Available-contact-data#h_01J82MKWEGEQEQTS08EF0C2RBH
		if (FlagOptions.IsEnabled(Include_ContactEmailAddress, false)) {
			foreach (var (index, item) in Input.Email_Addresses.EmptyIfNull().WithIndexes()) {

				var location = AddressPacketLocation.Other;

				// Emails only distinguish work and home; any other name is Other, and IsPrimary
				// comes from Default_Email.
				if (EmailAddressJsonNames.WorkText.Equals(item.Name)) {
					location = AddressPacketLocation.Work;
				} else if (EmailAddressJsonNames.HomeText.Equals(item.Name)) {
					location = AddressPacketLocation.Home;
				}

				var entry = new Frame<EmailAddressPacket>() {
					Original = {
						Id = $"{item.Id}",
						DisplayOrder =  index,

						Subject = item.Name ?? Coalesce.String(),
						Location =  location,
						IsPrimary = item.Default_Email,

						Value = item.Address ?? Coalesce.String(),
						Parent = PolymorphicIds.From(id, type),

						Created = { At = item.Created_At },
						Updated = { At = item.Updated_At }
					},
					Source = {
						Content = Serialize(item)
					}
				}
					.CreateIfValid();

				yield return entry;
			} //for each
		} //if include

		if (FlagOptions.IsEnabled(Include_ContactWebAddress, false)) {
			// Web addresses carry no Location; IsPrimary comes from Default_Web_Site.
			foreach (var (index, item) in Input.Web_Sites.EmptyIfNull().WithIndexes()) {

				var entry = new Frame<WebAddressPacket>() {
					Original = {
						Id = $"{item.Id}",

						DisplayOrder = index,
						Subject = item.Name ?? Coalesce.String(),

						IsPrimary = item.Default_Web_Site,

						Value = item.Address ?? Coalesce.String(),
						Parent = PolymorphicIds.From(id, type),

						Created = { At = item.Created_At },
						Updated = { At = item.Updated_At }
					},
					Source = {
						Content = Serialize(item)
					}
				}
					.CreateIfValid();

				yield return entry;
			} //for each
		} //if include

		if (FlagOptions.IsEnabled(Include_ContactSocialAddress, false)) {
			// Instant messenger entries become social packets with the address stored as Alias;
			// they carry no location or primary flag.
			foreach (var (index, item) in Input.Instant_Messengers.EmptyIfNull().WithIndexes()) {

				var entry = new Frame<SocialAddressPacket>() {
					Original = {
						Id = $"{item.Id}",

						DisplayOrder = index,
						Subject = item.Name ?? Coalesce.String(),

						Alias = item.Address ?? Coalesce.String(),
						Parent = PolymorphicIds.From(id, type),

						Created = { At = item.Created_At },
						Updated = { At = item.Updated_At }
					},
					Source = {
						Content = Serialize(item)
					}
				}
					.CreateIfValid();

				yield return entry;
			} //for each
		} //if include

		if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue, false)) {
			// The definition id interpolates Custom_Field?.Id, so a value with no Custom_Field
			// gets an empty definition id rather than throwing.
			foreach (var item in Input.Custom_Field_Values.Values) {

				var value = item.Value;

				var entry = new Frame<CustomFieldValuePacket>() {
					Original = {
						Id = item.Id ?? Coalesce.String(),
						Value = value ?? Coalesce.String(),
						Parent = PolymorphicIds.From(id, type),
						CustomFieldDefinition = { Id = $"{item.Custom_Field?.Id}" }
					},
					Source = {
						Content = Serialize(item)
					}
				}
					.WithMeta(Input);

				yield return entry.CreateIfValid();
			} //for each
		} //if include

		// Built-in contact fields are emitted as custom field values under the same flag; each
		// source value is converted through CustomFieldValuePacket.StringValue, and the tuple
		// element named BirthDateName holds the definition name for all three rows.
		if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue, false)) {
			//Built-in custom fields
			//https://support.clio.com/hc/en-us/articles/28942936505623-Contact-fields#h_f5f06c07-1252-48b4-abab-d11e5457dc17

			foreach (var item in new[]{
				(
					BirthDateName: CustomFieldDefinitionPacketNames.Birth_Date,
					CustomFieldValuePacket.StringValue(Input.Date_Of_Birth)
				),
				(
					BirthDateName: CustomFieldDefinitionPacketNames.Ledes_ClientId,
					CustomFieldValuePacket.StringValue(Input.Ledes_Client_Id)
				),
				(
					BirthDateName: CustomFieldDefinitionPacketNames.Tax_IdentificationNumber,
					CustomFieldValuePacket.StringValue(Input.Sales_Tax_Number)
				)
			}) {
				// The value id aggregates the contact id with the definition name, while the
				// definition id aggregates the table type with the definition name, so the
				// definition key is the same for every contact and the value key differs per
				// contact.
				var (definition, value) = item;

				// Unlike user-defined values, these packets get no Source content or metadata.
				var entry = new Frame<CustomFieldValuePacket>() {
					Original = {
						Id = Frame.AggregateId([id, definition]),
						Value = value,
						Parent = PolymorphicIds.From(id, type),
						CustomFieldDefinition = {
							Id = Frame.AggregateId([type, definition])
						}
					}
				};

				yield return entry.CreateIfValid();
			}
		} //if include

		if (FlagOptions.IsEnabled(Include_ContactRelatedContact, false)) {
			{
				// Exactly one employer link is built per contact, reusing the contact id as the
				// packet id, with the company as parent and the contact as child.
				var kind = ContactRelatedEntityPacketKind.Employer;

				// When Company is null the parent id interpolates to empty, and whether the link
				// is kept is left to CreateIfValid.
				var entry = new Frame<ContactRelatedEntityPacket>() {
					Original = {
						Id = id,
						Parent = {
							Type = type,
							Id = $"{Input.Company?.Id}",
							Kind = kind
						},
						Child = {
							Type = type,
							Id = id,
							Kind = ContactRelatedEntityPacketKind.Employee
						},
					},
				}.CreateIfValid();

				yield return entry;
			}
		} //if include

		if (FlagOptions.IsEnabled(Include_TagRelatedContact, false)) {
			// Tag ids go into a HashSet, so repeated tags produce one link each: tags with ids 5,
			// 5 and 7 yield two packets.
			var set = Input.Tags.EmptyIfNull().Select(x => x.Id).ToHashSet();

			foreach (var item in set) {
				// The link id aggregates contact id, table type and tag id, so it is stable for a
				// given contact and tag pair.
				var entry = new Frame<TagRelatedEntityPacket>() {
					Original = {
						Id = Frame.AggregateId([id, type, item]),
						Tag = { Id = item },
						RelatedTo = PolymorphicIds.From(id, type),
					},
				}.CreateIfValid();

				yield return entry;
			}
		} //if include

		yield break;
	} //proc

	/// <summary>
	/// No per-item filtering happens here; every contact the Cache enumerates is passed on for
	/// conversion.
	/// </summary>
	protected override IAsyncEnumerable<ContactJson> GetItemsAsync(
		CancellationToken Token) {

		return this.Cache;
	} //method
} //class
