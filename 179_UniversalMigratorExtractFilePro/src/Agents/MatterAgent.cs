/*
 * Turns one legacy Matter record into a lazy stream of packet frames: the matter itself, two
 * participating users, custom field values, postal addresses, an email address and phone numbers.
 * Each group is emitted only when its own Include_ flag is enabled through FlagOptions, so
 * switching one group off leaves the others unchanged. Child ids are built with Frame.AggregateId
 * from the matter Id plus fixed parts, so the same input gives the same ids, and children point
 * back to the matter through Parent or Matter. PracticeAreaCache only chooses the namespace used
 * for the free-form custom field definitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal partial class MatterAgent : Agent<Matter, Include_Any>
{
  /// <summary>
  /// The Include_ properties are required and init-only; each one is tested through
  /// FlagOptions.IsEnabled before its group of packets is yielded.
  /// </summary>
  public required Include_Matter Include_Matter { protected get; init; }
  public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
  public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

  public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
  public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
  public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

  /// <summary>
  /// Read once per matter: the first cached entry for the matter's practice area can supply a UDF
  /// namespace.
  /// </summary>
  public required PracticeAreaCache PracticeAreaCache { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
  {
    // Every child id and parent link below is derived from this value, so it must be stable for a
    // given matter.
    string Id = Input.Id;

    #region custom field related variables

    // Definitions fall under the default matter namespace unless the first cached practice area
    // for this matter has a non-null UdfName, which then replaces it.
    string Custom_Reference = MigrationDbContextTables.MatterPacket;
    string Custom_DefinitionNamespace = Custom_Matter_UDFDefaultName;
    if (PracticeAreaCache.ByIds[Input.PracticeAreaId].FirstOrDefault()?.UdfName is { } UdfName)
      Custom_DefinitionNamespace = UdfName;

    #endregion

    // Archived wins over active: IsActive true with IsArchived true still gives Archived, and
    // IsActive false gives Archived whatever IsArchived says.
    PacketStatus Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived;
    if (Input.IsArchived) Status = PacketStatus.Archived;

    // Dates are moved into the target time zone, and the whole input is serialized into
    // Source.Content next to the mapped fields.
    if (FlagOptions.IsEnabled(Include_Matter) is true)
      yield return new Frame<MatterPacket>()
      {
        Original =
        {
          Status = Status,
          Id = Id,
          ReferenceCode = Input.ReferenceCode,

          Subject = Input.Subject,
          Description = Input.Description,

          Date_Closed = Input.Date_Closed.WithTimeZone(TargetTimeZone.Value),
          Date_Opened = Input.Date_Opened.WithTimeZone(TargetTimeZone.Value),

          ClientContact = { Id = GetContactId(Input.ContactId) },
          PracticeArea = { Id = GetPracticeAreaId(Input.PracticeAreaId) },
        },
        Source =
        {
          Content = SerializeToString(Input),
        }
      }.Create()!;

    // Originating attorney comes from FileManager; the role name is part of the id, so this packet
    // and the responsible one for the same matter get distinct ids.
    if (FlagOptions.IsEnabled(Include_MatterParticipatingUser) is true)
      yield return new Frame<MatterParticipatingEntityPacket>()
      {
        Original =
        {
          Id = Frame.AggregateId
          (
            CustomFieldDefinitionPacketNames.OriginatingAttorney,
            Id
          ),
          Matter = { Id = Id },
          Participant =
          {
            Type = MigrationDbContextTables.UserPacket,
            Id = Input.FileManager,
            Role = CustomFieldDefinitionPacketNames.OriginatingAttorney,
          }
        },
      }.CreateIfValid();

    // Responsible attorney comes from FileOwner, built the same way as the originating one but
    // with its own role in the id.
    if (FlagOptions.IsEnabled(Include_MatterParticipatingUser) is true)
      yield return new Frame<MatterParticipatingEntityPacket>()
      {
        Original =
        {
          Id = Frame.AggregateId
          (
            CustomFieldDefinitionPacketNames.ResponsibleAttorney,
            Id
          ),
          Matter = { Id = Id },
          Participant =
          {
            Type = MigrationDbContextTables.UserPacket,
            Id = Input.FileOwner,
            Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney,
          }
        },
      }.CreateIfValid();

    #region custom field related packets

    // Each tuple is (emit?, definition suffix, value); non-string values are turned into strings
    // through StringValue first. Archive code is skipped when it equals the matter Id, and the
    // cost-agreement-signed value is emitted only when it is true.
    if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue) is true)
      foreach (var (Validity, SuffixId, Value) in
      new[] {
        (Input.Custom_ArchiveCode != Id, Custom_Matter_ArchiveCode, Input.Custom_ArchiveCode),
        (true, CustomFieldDefinitionPacketNames.CourtCase_Jurisdiction, Input.Custom_Jurisdiction),
        (true, CustomFieldDefinitionPacketNames.Statute_Date, CustomFieldValuePacket.StringValue(Input.Custom_Date_StatuteOfLimiation)),
        (true, CustomFieldDefinitionPacketNames.Archiver, Input.Custom_ArchivedByUserReferenceCode),
        (true, Custom_Matter_Date_LastActive, CustomFieldValuePacket.StringValue(Input.Custom_Date_LastActive)),
        (true, Custom_Matter_ContactId_Billing, GetContactId(Input.Custom_ContactId_Billing)),
        (true, Custom_Matter_MatterContact_Title, Input.Custom_MatterContact_Title),
        (true, Custom_Matter_MatterContact_LastName, Input.Custom_MatterContact_LastName),
        (true, Custom_Matter_MatterContact_FirstName, Input.Custom_MatterContact_FirstName),
        (true, Custom_Matter_IsPrivate, CustomFieldValuePacket.StringValue(Input.Custom_IsPrivate)),

        (Input.Custom_Matter_CostAgreeSigned, Custom_Matter_CostAgreeSigned, CustomFieldValuePacket.StringValue(Input.Custom_Matter_CostAgreeSigned)),
        (true, Custom_Matter_CostAgreeAmount, CustomFieldValuePacket.StringValue(Input.Custom_Matter_CostAgreeAmount)),
        (true, Custom_Matter_CostAgreeDate, CustomFieldValuePacket.StringValue(Input.Custom_Matter_CostAgreeDate.WithTimeZone(TargetTimeZone.Value))),
      })
      {
        // Definition id is reference plus suffix; the value id below appends the matter Id, e.g.
        // one definition for the jurisdiction field and one value per matter.
        string UdfReference = Frame.AggregateId(Custom_Reference, SuffixId);

        // Skipped tuples produce no packet at all.
        if (Validity is false)
          continue;

        yield return new Frame<CustomFieldValuePacket>()
        {
          Original =
          {
            Id = Frame.AggregateId(UdfReference, Id),
            Value = Value,

            Parent = PolymorphicIds.From(Id, Custom_Reference),
            CustomFieldDefinition = { Id = UdfReference },
          },
        }.CreateIfValid()!;
      }

    #endregion

    #region custom fields

    // Free-form custom values carry the namespace in both ids, so the same suffix under two
    // practice areas maps to two separate definitions.
    if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue) is true)
      foreach (var (Suffix, Value) in Input.Custom_Values)
      {
        yield return new Frame<CustomFieldValuePacket>()
        {
          Original =
          {
            Id = Frame.AggregateId(Custom_Reference, Custom_DefinitionNamespace, $"{Suffix}", Id),
            Value = Value,

            Parent = PolymorphicIds.From(Id, Custom_Reference),
            CustomFieldDefinition = { Id = Frame.AggregateId(Custom_Reference, Custom_DefinitionNamespace, $"{Suffix}") },
          },
        }.CreateIfValid()!;
      }

    #endregion

    #region addresses

    // Three fixed addresses with display order 1 to 3; only the primary one carries city, region
    // and postal code, while mail and billing carry attention-to and a third street line.
    if (FlagOptions.IsEnabled(Include_ContactPostalAddress) is true)
      foreach (var (Order, Subject, AttentionTo, AddressStreet_1, AddressStreet_2, AddressStreet_3, City, Region, Postal) in
      new[] {
        (1, Address, null as string, Input.Address_1_Street_1, Input.Address_1_Street_2, null as string, Input.Address_1_City, Input.Address_1_Region, Input.Address_1_Postal),
        (2, Address_Mail, Input.Address_Mail_AttentionTo, Input.Address_Mail_Street_1, Input.Address_Mail_Street_2, Input.Address_Mail_Street_3, null as string, null as string, null as string),
        (3, Address_Bill, Input.Address_Bill_AttentionTo, Input.Address_Bill_Street_1, Input.Address_Bill_Street_2, Input.Address_Bill_Street_3, null as string, null as string, null as string),
      })
        yield return PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>()
        {
          Original =
          {
            Id = Frame.AggregateId(Custom_Reference, Subject, Id),
            DisplayOrder = Order,

            Subject = Subject,
            AttentionTo = AttentionTo,
            City = City,
            Region = Region,
            PostalCode = Postal,

            Parent = PolymorphicIds.From(Id, Custom_Reference),
          },
        }, new[] { AddressStreet_1, AddressStreet_2, AddressStreet_3 }).CreateIfValid()!;

    // One email per matter; its id is only reference plus matter Id, so a second email packet for
    // the same matter would collide.
    if (FlagOptions.IsEnabled(Include_ContactEmailAddress) is true)
      yield return new Frame<EmailAddressPacket>()
      {
        Original =
        {
          Id = Frame.AggregateId(Custom_Reference, Id),
          Subject = Address_Email,
          Location = AddressPacketLocation.Work_Business,
          Value = Input.Email,

          Parent = PolymorphicIds.From(Id, Custom_Reference),
        },
      }.CreateIfValid()!;

    // Four phone slots; work phone and fax share a location and are told apart by Kind and by
    // Order.
    if (FlagOptions.IsEnabled(Include_ContactPhoneNumber) is true)
      foreach (var (Order, Location, Type, Value) in
      new[] {
        (1, AddressPacketLocation.Work_Business, PhoneAddressPacketKind.Voice, Input.Phone_Work),
        (2, AddressPacketLocation.Home_Personal, PhoneAddressPacketKind.Voice, Input.Phone_Home),
        (3, AddressPacketLocation.Mobile_Cell, PhoneAddressPacketKind.Voice, Input.Phone_Mobile),
        (4, AddressPacketLocation.Work_Business, PhoneAddressPacketKind.Facsimile, Input.Phone_Fax),
      })
        yield return new Frame<PhoneAddressPacket>()
        {
          Original =
          {
            Id = Frame.AggregateId(Custom_Reference, Id, $"{Order}", Value),
            Kind = Type,
            DisplayOrder = Order,
            Location = Location,
            PhoneNumber = Value,

            Parent = PolymorphicIds.From(Id, Custom_Reference),
          },
        }.CreateIfValid()!;

    #endregion
  }
}
