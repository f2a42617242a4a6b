/*
 * Turns each contact record from a cached query into a stream of migration packets: the contact
 * itself, its category membership, employer links, phone, email and postal addresses, custom and
 * built-in field values, and tag links. Each group is produced only when its include flag is
 * enabled in FlagOptions. GetItemsAsync hands back the Cache query as the item source, and
 * ConvertItemAsync expands one item into packets. Every child packet refers back to the contact
 * through its id string and the ContactPacket table name.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ClioGrow.Caching;
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClioGrow.Agents;

internal class ContactAgent : Agent<ContactJson, Include_Any> {
  /// <summary>
  /// Each Include_ property is the flag for one packet group below. Because they are required, the
  /// agent cannot be built without all of them.
  /// </summary>
  public required Include_Contact Include_Contact { protected get; init; }
  public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
  public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
  public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
  public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
  public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
  public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
  public required Include_TagRelatedContact Include_TagRelatedContact { protected get; init; }
  /// <summary>
  /// Source of the ContactJson items returned by GetItemsAsync.
  /// </summary>
  public required ContactApiQuery Cache { protected get; init; }

  /// <summary>
  /// Yields packets lazily in a fixed order, with the contact first and then each child group. A
  /// disabled flag skips its whole block without affecting the others.
  /// </summary>
  protected override async IAsyncEnumerable<object> ConvertItemAsync(
      ContactJson Input,
      QueryExtractorInputContext InputContext
  ) {
    // The numeric id is formatted once so every packet shares the same string key for this
    // contact.
    var contactId = $"{Input.Id}";
    // The table name acts as the polymorphic parent type for the child packets built below.
    var contactType = MigrationDbContextTables.ContactPacket;

    if (FlagOptions.IsEnabled(Include_Contact)) {
      var contact = new Frame<ContactPacket> {
        Original = {
          Id = contactId,

          Kind = Input.Type == ContactJsonType.Person ? ContactPacketKind.Person : ContactPacketKind.Company,
          ReferenceCode = Input.Slug.Coalesce(),
          FullName = Input.Full_Name.Coalesce(),
          Prefix = Input.Prefix.Coalesce(),
          FirstName = Input.First_Name.Coalesce(),
          LastName = Input.Last_Name.Coalesce(),

          Created = { At = Input.Created_At?.Iso },
          Updated = { At = Input.Updated_At?.Iso },
        },
        Source = {
          Content = Serialize(Input),
          View_Url = GetViewUrl(Input),
        },
      };

      // The contact packet uses Create, while every other packet in this method uses
      // CreateIfValid.
      yield return contact.Create()!;
    }

    // The contact id is reused as this packet's id, so each contact yields at most one category
    // membership, taken from Status_Id.
    if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact)) {
      var contactCategoryParticipatingContact = new Frame<ContactCategoryParticipatingEntityPacket> {
        Original = {
          Id = contactId,
          ContactCategory = { Id = $"{Input.Status_Id}" },
          Participant = { Type = contactType, Id = contactId },
        },
      };

      yield return contactCategoryParticipatingContact.CreateIfValid()!;
    }

    if (FlagOptions.IsEnabled(Include_ContactRelatedContact)) {
      // EmptyIfNull lets a contact without companies produce no links.
      foreach (var company in Input.Companies.EmptyIfNull()) {
        var parentId = $"{company.Id}";
        // The id joins the contact id and company id, so a contact at two companies gets two
        // distinct links. The company is the Employer parent, and the contact is the Employee
        // child whose role is the company title.
        var relatedContact = new Frame<ContactRelatedEntityPacket> {
          Original = {
            Id = Frame.AggregateId(contactId, parentId),
            Parent = { Type = contactType, Id = parentId, Kind = ContactRelatedEntityPacketKind.Employer },
            Child = { Type = contactType, Id = contactId, Kind = ContactRelatedEntityPacketKind.Employee, Role = company.Title.Coalesce() },
          },
        };

        yield return relatedContact.CreateIfValid()!;
      }
    }

    if (FlagOptions.IsEnabled(Include_ContactPhoneNumber)) {
      // The position from WithIndexes becomes DisplayOrder, keeping the source order of the
      // numbers.
      foreach (var (index, phoneNumber) in Input.Phone_Numbers.WithIndexes()) {
        // Mobile numbers map to the Work location with Phone kind. Fax maps to Work with Fax kind.
        // Any unrecognised name falls back to Other with Phone kind.
        var (location, kind) = phoneNumber.Name switch {
          PhoneNumberJsonName.Home => (AddressPacketLocation.Home, PhoneAddressPacketKind.Phone),
          PhoneNumberJsonName.Work => (AddressPacketLocation.Work, PhoneAddressPacketKind.Phone),
          PhoneNumberJsonName.Mobile => (AddressPacketLocation.Work, PhoneAddressPacketKind.Phone),
          PhoneNumberJsonName.Fax => (AddressPacketLocation.Work, PhoneAddressPacketKind.Fax),
          PhoneNumberJsonName.Other => (AddressPacketLocation.Other, PhoneAddressPacketKind.Phone),
          _ => (AddressPacketLocation.Other, PhoneAddressPacketKind.Phone)
        };

        // A missing Default_Number counts as not primary.
        var phoneAddress = new Frame<PhoneAddressPacket> {
          Original = {
            Id = $"{phoneNumber.Id}",
            Kind = kind,
            DisplayOrder = index,
            Location = location,
            IsPrimary = phoneNumber.Default_Number ?? false,
            PhoneNumber = phoneNumber.Number.Coalesce(),
            Parent = PolymorphicIds.From(contactId, contactType),

            Created = { At = phoneNumber.Created_At },
            Updated = { At = phoneNumber.Updated_At },
          },
          Source = { Content = Serialize(phoneNumber) },
        };

        yield return phoneAddress.CreateIfValid()!;
      }
    }

    if (FlagOptions.IsEnabled(Include_ContactEmailAddress)) {
      // Only Home and Work names get their own location; every other name, including unknown ones,
      // becomes Other.
      foreach (var (index, emailAddress) in Input.Email_Addresses.WithIndexes()) {
        var location = emailAddress.Name switch {
          EmailAddressJsonName.Home => AddressPacketLocation.Home,
          EmailAddressJsonName.Work => AddressPacketLocation.Work,
          _ => AddressPacketLocation.Other
        };

        var phoneAddress = new Frame<EmailAddressPacket> {
          Original = {
            Id = $"{emailAddress.Id}",

            DisplayOrder = index,
            Location = location,
            IsPrimary = emailAddress.Default_Email ?? false,
            Value = emailAddress.Address.Coalesce(),
            Parent = PolymorphicIds.From(contactId, contactType),

          },
          Source = { Content = Serialize(emailAddress) },
        };

        yield return phoneAddress.CreateIfValid()!;
      }
    }

    if (FlagOptions.IsEnabled(Include_ContactPostalAddress)) {
      foreach (var (index, address) in Input.Addresses.WithIndexes()) {
        // Unlike the email mapping, Billing is kept as its own location here.
        var location = address.Name switch {
          PostalAddressJsonName.Home => AddressPacketLocation.Home,
          PostalAddressJsonName.Work => AddressPacketLocation.Work,
          PostalAddressJsonName.Billing => AddressPacketLocation.Billing,
          _ => AddressPacketLocation.Other
        };

        var postalAddress = new Frame<PostalAddressPacket> {
          Original = {
            Id = $"{address.Id}",

            DisplayOrder = index,
            Location = location,
            IsPrimary = address.Default_Address ?? false,
            City = address.City.Coalesce(),
            Region = address.Province.Coalesce(),
            PostalCode = address.Postal_Code.Coalesce(),
            Country = address.Country.Coalesce(),
            Parent = PolymorphicIds.From(contactId, contactType),

            Created = { At = address.Created_At },
            Updated = { At = address.Updated_At },
          },
          Source = { Content = Serialize(address) },
        };

        // The source gives a single street value, which is passed as a one-element list to
        // WithStreets before validation.
        var streets = address.Street.Coalesce();

        yield return postalAddress.WithStreets([streets]).CreateIfValid()!;
      }
    }

    if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue)) {
      foreach (var customFieldValueJson in Input.Custom_Values.EmptyIfNull()) {
        // The definition id comes from Lex_Custom and also serves as the collection prefix for
        // drop-down values.
        var customFieldDefinitionId = $"{customFieldValueJson.Lex_Custom?.Id}";
        var simpleValue = CustomFieldValuePacket.StringValue(customFieldValueJson.GetValue());
        // In case of collections,
        // prefix values with collection ID to track them per each collection
        if (customFieldValueJson.Lex_Custom?.Field_Type == CustomFieldDefinitionFieldType.DropDown) {
          simpleValue = Frame.PrefixId(customFieldDefinitionId, simpleValue);
        }

        // Each value keeps the source value's own id and is attached to the contact as its parent.
        var customFieldValue = new Frame<CustomFieldValuePacket> {
          Original = {
            Id = $"{customFieldValueJson.Id}",
            Value = simpleValue,
            Parent = PolymorphicIds.From(contactId, contactType),

            CustomFieldDefinition = { Id = customFieldDefinitionId },
          },
        };

        yield return customFieldValue.CreateIfValid()!;
      }
    }

    // The same flag also controls the built-in fields, which come from contact properties rather
    // than from Custom_Values.
    if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue)) {
      // Built-in custom fields
      (string id, string value)[] customFieldDefinitionsWithValues = [
        (CustomFieldDefinitionPacketNames.Clio_Id, CustomFieldValuePacket.StringValue(Input.Clio_Id)),
        (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.Date_Of_Birth_Standard)),
        (CustomFieldDefinitionPacketNames.Referral_Source, GetReferralSourceId(Input.Source_Id)),
        (CustomFieldDefinitionPacketNames.ReferredBy, $"{Input.Referrer?.Id}"),
      ];
      // Each pair becomes one value. Its id joins the contact id with the field name, so each
      // contact has at most one value per built-in field. Its definition id is prefixed with the
      // ContactPacket table name, which ties these names to contact definitions.
      foreach (var (customFieldDefinitionId, value) in customFieldDefinitionsWithValues) {
        var customFieldValue = new Frame<CustomFieldValuePacket> {
          Original = {
            Id = Frame.AggregateId(contactId, customFieldDefinitionId),
            Value = value,
            Parent = PolymorphicIds.From(contactId, contactType),

            CustomFieldDefinition = { Id = Frame.AggregateId(MigrationDbContextTables.ContactPacket, customFieldDefinitionId) },
          },
        };

        yield return customFieldValue.CreateIfValid()!;
      }
    }

    // Tag links are produced from the contact's Tags list, with a missing list treated as empty.
    if (FlagOptions.IsEnabled(Include_TagRelatedContact)) {
      foreach (var contactTagJson in Input.Tags.EmptyIfNull()) {
        var tagId = $"{contactTagJson.Id}";
        // The id joins the contact id, the table name and the tag id, so the same tag on different
        // contacts gives distinct links.
        var tag = new Frame<TagRelatedEntityPacket> {
          Original = {
            Id = Frame.AggregateId(contactId, MigrationDbContextTables.ContactPacket, tagId),
            Tag = { Id = tagId },
            RelatedTo = PolymorphicIds.FromContact(contactId),
          },
        };

        yield return tag.CreateIfValid()!;
      }
    }

    yield break;
  }

  protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token) {
    // The cached query is returned as the item sequence as is, with no filtering here.
    return Cache;
  }
}
