/*
 * Turns each legacy contact record into a stream of migration packets: the contact itself, its
 * office participation, postal addresses, phone numbers, email, web address, note and custom field
 * values. Each packet group is gated by its own Include switch, so turning one group off leaves
 * the others untouched. Every packet id is built from the contact id, and child packets point back
 * through a parent reference typed with the contact packet table name. GetItemsAsync hands the
 * injected contact cache to the base agent as the item source.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;


using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;

internal class ContactAgent : Agent<Contact, Include_Any>
{
  /// <summary>
  /// Per-group switches checked at the top of each block in ConvertItemAsync; the group is emitted
  /// only when IsEnabled() is true.
  /// </summary>
  public required Include_Contact Include_Contact { protected get; init; }
  public required Include_OfficeParticipatingContact Include_OfficeParticipatingContact { protected get; init; }
  public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
  public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
  public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
  public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
  public required Include_ContactNote Include_ContactNote { protected get; init; }
  public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

  /// <summary>
  /// Lookup sources used while converting: CountryCache turns country codes into descriptions, and
  /// LookupCache resolves gender, client status and marital status keys.
  /// </summary>
  public required CountryCodeCache CountryCache { protected get; init; }
  public required CommonLookupCache_ByLookupNameByLookupKey LookupCache { protected get; init; }
  public required ContactCache Contacts { protected get; init; }

  /// <summary>
  /// Yields packets lazily in a fixed group order (contact, office link, addresses, phones, email,
  /// web, note, custom fields), so a consumer sees the contact packet before its children when all
  /// groups are enabled.
  /// </summary>
  protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
  {
    // Shared id for the contact packet and the one-per-contact packets (office link, email, web,
    // note); multi-slot children derive their ids from it.
    string ContactId = GetContactId(Input.Id);
    string Entity_Type = MigrationDbContextTables.ContactPacket;

    if (Include_Contact.IsEnabled())
    {
      // Kind and Prefix always come from parsing FullName, while the parsed name parts are only
      // fallbacks.
      ContactPacket.ParseName(Input.FullName, out ContactPacketKind Kind, out string Prefix, out string ParsedFirstName, out string ParsedMiddleName, out string ParsedLastName, out _);

      // Stored name fields win when not blank: if FirstName is blank but LastName is set, the
      // first name comes from the parse and the last name keeps the stored value.
      string FirstName = Input.FirstName.IsBlank() ? ParsedFirstName : Input.FirstName;
      string MiddleName = Input.MiddleName.IsBlank() ? ParsedMiddleName : Input.MiddleName;
      string LastName = Input.LastName.IsBlank() ? ParsedLastName : Input.LastName;

      yield return new Frame<ContactPacket>()
      {
        Original =
        {
          Id = ContactId,

          Kind = Kind,

          ReferenceCode = Input.ReferenceCode,

          FullName = Input.FullName,

          Prefix = Prefix,

          FirstName = FirstName,
          MiddleName = MiddleName,
          LastName = LastName,

          Title = Input.Title,

          Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) },
          Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) },
        }
      }
      .Create();
    }

    // Links the contact to its branch; the participant reference reuses the contact id and the
    // contact packet table name as its type.
    if (Include_OfficeParticipatingContact.IsEnabled())
    {
      string OfficeId = GetBranchId(Input.BranchId);

      yield return new Frame<OfficeParticipatingEntityPacket>()
      {
        Original =
        {
          Id = ContactId,

          Office = { Id = OfficeId },
          Participant = { Type = Entity_Type, Id = ContactId },
        }
      }
      .CreateIfValid();
    }

    if (Include_ContactPostalAddress.IsEnabled())
    {
      // Starts from the raw code and swaps in the cached description only when the cache yields a
      // match, so unknown codes pass through unchanged.
      string CountryCode = Input.CountryCode;

      CountryCode? CountryMatch = CountryCache.ByIds[Input.CountryCode].FirstOrDefault();
      if (CountryMatch is not null)
        CountryCode = CountryMatch.Description;

      // Two address slots: slot 1 is the main address with three lines plus Dx, city, county and
      // country; slot 2 is the correspondence address with five lines plus Dx and only a postcode.
      var PostalAddressInputs = new (string?, string?, string?, string?, string?, string?, string?, (string?, string?, string?, int Count))[]
      {
        (
          Input.Address1, Input.Address2, Input.Address3, Input.Dx, null, null, Input.City,
          (
            Input.County,
            Input.Postcode,
            CountryCode,
            Count: 1
          )
        ),
        (
          Input.CorrespondenceAddress1, Input.CorrespondenceAddress2, Input.CorrespondenceAddress3, Input.CorrespondenceAddress4, Input.CorrespondenceAddress5,
          Input.CorrespondenceDx,
          null,
          (
            null,
            Input.CorrespondencePostcode,
            null,
            Count: 2
          )
        ),
      };

      // The tuple's first six members become street lines, the seventh becomes the city.
      foreach (var (Address1, Address2, Address3, Address4, Address5, Address6, Address7, (County, PostalCode, Country, Count)) in PostalAddressInputs)
      {
        // Slot number appended to the contact id keeps the two address ids apart for the same
        // contact.
        string PostalAddressId = Frame.PrefixId(ContactId, Count);

        // Only slot 1 is flagged primary; blank street lines are handed to WithStreets as they
        // stand.
        yield return new Frame<PostalAddressPacket>()
        {
          Original =
          {
            Id = PostalAddressId,
            IsPrimary = Count == 1,

            City = Address7,

            PostalCode = PostalCode,
            County = County,

            Country = Country,

            Parent = PolymorphicIds.From(ContactId, Entity_Type),
          }
        }
        .WithStreets([Address1, Address2, Address3, Address4, Address5, Address6,])
        .CreateIfValid();
      }
    }

    if (Include_ContactPhoneNumber.IsEnabled())
    {
      // Five phone slots, each fixing where the number is filed and whether it is a phone or fax;
      // the slot number gives each a separate id.
      var PhoneInputs = new[]
      {
        (Input.PhoneDirectDial, AddressPacketLocation.WorkAddress, PhoneAddressPacketKind.Phone,     Count: 1),
        (Input.PhoneDay,        AddressPacketLocation.WorkAddress, PhoneAddressPacketKind.Phone,     Count: 2),
        (Input.PhoneEvening,    AddressPacketLocation.HomeAddress, PhoneAddressPacketKind.Phone,     Count: 3),
        (Input.PhoneMobile,     AddressPacketLocation.Mobile,      PhoneAddressPacketKind.Phone,     Count: 4),
        (Input.PhoneFax,        AddressPacketLocation.WorkAddress, PhoneAddressPacketKind.Fax,       Count: 5),
      };

      foreach (var (Number, Location, Kind, Count) in PhoneInputs)
      {
        string PhoneId = Frame.PrefixId(ContactId, Count);

        yield return new Frame<PhoneAddressPacket>()
        {
          Original =
          {
            Id = PhoneId,
            Kind = Kind,

            Location = Location,

            PhoneNumber = Number,

            Parent = PolymorphicIds.From(ContactId, Entity_Type),
          }
        }
        .CreateIfValid();
      }
    }

    // At most one email per contact, so the contact id itself serves as the packet id; its
    // location is left Unknown.
    if (Include_ContactEmailAddress.IsEnabled())
      yield return new Frame<EmailAddressPacket>()
      {
        Original =
        {
          Id = ContactId,

          Location = AddressPacketLocation.Unknown,

          Value = Input.Email,

          Parent = PolymorphicIds.From(ContactId, Entity_Type),
        }
      }
      .CreateIfValid();

    // The single stored URL is filed as a work web address under the contact id.
    if (Include_ContactWebAddress.IsEnabled())
      yield return new Frame<WebAddressPacket>()
      {
        Original =
        {
          Id = ContactId,

          Location = AddressPacketLocation.WorkAddress,

          Value = Input.URL,

          Parent = PolymorphicIds.From(ContactId, Entity_Type),
        }
      }
      .CreateIfValid();

    // The free-text note becomes the description of one note packet keyed by the contact id.
    if (Include_ContactNote.IsEnabled())
      yield return new Frame<NotePacket>()
      {
        Original =
        {
          Id = ContactId,

          Description = TextMember.FromText(Input.Note),

          Parent = PolymorphicIds.From(ContactId, Entity_Type),
        }
      }
      .CreateIfValid();

    if (Include_ContactCustomFieldValue.IsEnabled())
    {
      // Pairs a definition name with its converted value; most values are wrapped as strings,
      // while age range, disability status and race go through their own id helpers and the last
      // three through the common lookup cache.
      var Inputs = new (string CustomDefinitionId, string? Value)[]
      {
        (CustomContact_EnvelopeName, CustomFieldValuePacket.StringValue(Input.CustomContact_EnvelopeName)),
        (CustomContact_LastContactDate, CustomFieldValuePacket.StringValue(Input.CustomContact_LastContactDate)),
        (CustomContact_Initials, CustomFieldValuePacket.StringValue(Input.CustomContact_Initials)),
        (CustomContact_SurnameAtBirth, CustomFieldValuePacket.StringValue(Input.CustomContact_SurnameAtBirth)),
        (CustomFieldDefinitionPacketNames.Job_Description, CustomFieldValuePacket.StringValue(Input.CustomContact_JobDescription)),
        (CustomContact_VATNumber, CustomFieldValuePacket.StringValue(Input.CustomContact_VATNumber)),
        (CustomContact_LegalName, CustomFieldValuePacket.StringValue(Input.CustomContact_LegalName)),
        (CustomContact_AgeRange, GetAgeRangeId(Input.CustomContact_AgeRange)),
        (CustomContact_DisabilityStatus, GetDisabilityStatusId(Input.CustomContact_DisabilityStatus)),
        (CustomFieldDefinitionPacketNames.PrimaryPointOfContact_Name, CustomFieldValuePacket.StringValue(Input.CustomContact_PrimaryPointOfContact_Name)),
        (CustomFieldDefinitionPacketNames.External_ReferenceCode, CustomFieldValuePacket.StringValue(Input.CustomContact_CustomReferenceCode)),

        (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.CustomContact_Birth_Date)),
        (CustomFieldDefinitionPacketNames.External_Id, CustomFieldValuePacket.StringValue(Input.CustomContact_ExternalId)),
        (CustomFieldDefinitionPacketNames.Death_Date, CustomFieldValuePacket.StringValue(Input.CustomContact_DateOfDeath)),
        (CustomFieldDefinitionPacketNames.Referral_Source, GetContactId(Input.CustomContact_ReferralSource)),
        (CustomFieldDefinitionPacketNames.Race, GetRaceId(Input.CustomContact_RaceId)),
        (
          CustomFieldDefinitionPacketNames.Gender,
          GetCommonLookupId_ByLookupNameByLookupKey(LookupCache, LookupName.Gender, Input.CustomContact_Gender)
        ),
        (
          CustomFieldDefinitionPacketNames.Custom_Status,
          GetCommonLookupId_ByLookupNameByLookupKey(LookupCache, LookupName.ClientStatus, Input.CustomContact_StatusId)
        ),
        (
          CustomFieldDefinitionPacketNames.Marriage_Status,
          GetCommonLookupId_ByLookupNameByLookupKey(LookupCache, LookupName.MaritalStatus, Input.CustomContact_Marriage_Status)
        ),
      };

      foreach (var Item in Inputs)
      {
        // The definition id depends on both the entity type and the definition name, so the same
        // name under another entity yields a different definition.
        string CustomDefinitionId = GetStaticCustomFieldDefinitionId(Entity_Type, Item.CustomDefinitionId);
        // Prefixing the contact id makes the value id unique per contact and definition, giving at
        // most one value per definition per contact.
        string CustomValueId = Frame.PrefixId(ContactId, CustomDefinitionId);

        yield return new Frame<CustomFieldValuePacket>()
        {
          Original =
          {
            Id = CustomValueId,

            Value = Item.Value,

            Parent = PolymorphicIds.From(ContactId, Entity_Type),
            CustomFieldDefinition = { Id = CustomDefinitionId },
          }
        }
        .CreateIfValid();
      }
    }
  }

  /// <summary>
  /// Items come straight from the injected cache; the cancellation token is not passed on.
  /// </summary>
  protected override IAsyncEnumerable<Contact> GetItemsAsync(CancellationToken Token) => Contacts;
}
