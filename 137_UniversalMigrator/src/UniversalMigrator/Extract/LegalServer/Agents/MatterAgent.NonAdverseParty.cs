/*
 * Turns one non-adverse party on a matter into a stream of migration packets: a person contact,
 * its phone numbers, a home address, an email, a related-party category link, custom field values
 * and the contact's place in the matter. Each group is produced only when its Include_ option
 * passes FlagOptions.IsEnabled. Every packet is built around the one id derived from the party's
 * Uuid, and child packets point back to it through Parent or Participant. ConvertItemAsync in
 * MatterAgent.cs calls this once per entry of a matter's Non_Adverse_Parties and passes on
 * everything it yields, in order.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LegalServer.Agents;

partial class MatterAgent : Agent<MatterJson, Include_Any>
{
    protected async IAsyncEnumerable<object> ConvertNonAdversePartyAsync(string MatterId, NonAdversePartyJson Input, AgentContext InputContext)
    {
        // Every packet below either uses this id directly or combines it with a slot or field name
        // through Frame.AggregateId; that is how the child packets are tied to this contact.
        var KnownContactId = GetNonAdversePartyId(Input.Uuid);
        // Kept in a local because every Parent and Participant below names the contact table
        // alongside the id.
        var ContactType = MigrationDbContextTables.ContactPacket;

        if (FlagOptions.IsEnabled(Include_Contact))
        {
            // Non-adverse parties are always written as people; unlike ConvertAdversePartyAsync,
            // there is no organization-name branch here.
            var Kind = ContactPacketKind.Person;
            // Null name parts become empty strings, so the packet's name fields are never null.
            // The same values feed FullName.
            var First = Input.First ?? string.Empty;
            var Middle = Input.Middle ?? string.Empty;
            var Last = Input.Last ?? string.Empty;
            var Suffix = Input.Suffix ?? string.Empty;
            // Blank parts are dropped before joining, so First "A", Middle "" and Last "B" give "A
            // B" with one space rather than two.
            var FullName = StringExtensions_Join.JoinSpace(new[] { First, Middle, Last }.WhereIsNotBlank());

            // Uses Create rather than CreateIfValid, so the contact is emitted whenever the flag
            // is on. An inactive party is kept but marked Deleted, and the raw input is serialized
            // into Source.
            yield return new Frame<ContactPacket>
            {
                Original =
                {
                    Status = Input.Active ? PacketStatus.Normal : PacketStatus.Deleted,
                    Id = KnownContactId,
                    Kind = Kind,
                    FullName = FullName,
                    FirstName = First,
                    MiddleName = Middle,
                    LastName = Last,
                    Suffix = Suffix
                },
                Source = { Content = Serialize(Input) }
            }.Create();
        }

        // One packet per phone slot, four in all. Business and Fax share the Work location and are
        // told apart by Kind and by the slot constant in the id. Missing numbers and notes are
        // passed as empty strings, which leaves CreateIfValid to decide whether a slot is emitted.
        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
            foreach (var item in new[]
            {
                new
                {
                    Id = ContactPacketNames.ContactPhoneNumber_Personal,
                    Value = Input.Phone_Home,
                    Note = Input.Phone_Home_Note,
                    Location = AddressPacketLocation.Home,
                    Kind = PhoneAddressPacketKind.Phone
                },
                new
                {
                    Id = ContactPacketNames.ContactPhoneNumber_Mobile,
                    Value = Input.Phone_Mobile,
                    Note = Input.Phone_Mobile_Note,
                    Location = AddressPacketLocation.Mobile,
                    Kind = PhoneAddressPacketKind.Phone
                },
                new
                {
                    Id = ContactPacketNames.ContactPhoneNumber_Business,
                    Value = Input.Phone_Business,
                    Note = Input.Phone_Business_Note,
                    Location = AddressPacketLocation.Work,
                    Kind = PhoneAddressPacketKind.Phone
                },
                new
                {
                    Id = ContactPacketNames.ContactPhoneNumber_Fax,
                    Value = Input.Phone_Fax,
                    Note = Input.Phone_Fax_Note,
                    Location = AddressPacketLocation.Work,
                    Kind = PhoneAddressPacketKind.Fax
                }
            })
                yield return new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(KnownContactId, item.Id),
                        Kind = item.Kind,
                        Subject = item.Note ?? string.Empty,
                        Location = item.Location,
                        PhoneNumber = item.Value ?? string.Empty,
                        Parent = PolymorphicIds.From(KnownContactId, ContactType),
                    }
                }.CreateIfValid();

        // A single home address. The second street line comes from Addr2 here, while the
        // adverse-party conversion reads Street_Address_2. The street lines are handed to
        // PostalAddressPackets.WithStreets as a separate array rather than set on the packet.
        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
            foreach (var item in new[]
            {
                new
                {
                    Id = ContactPacketNames.ContactAddress_Personal,
                    Street_1 = Input.Street_Address,
                    Street_2 = Input.Addr2,
                    City = Input.City,
                    State = Input.State,
                    Zip = Input.Zip_Code,
                    County = Input.County?.Lookup_Value_Name ?? string.Empty,
                    Location = AddressPacketLocation.Home
                }
            })
                yield return PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(KnownContactId, item.Id),
                        Location = item.Location,
                        City = item.City ?? string.Empty,
                        Region = item.State ?? string.Empty,
                        PostalCode = item.Zip ?? string.Empty,
                        County = item.County ?? string.Empty,
                        Parent = PolymorphicIds.From(KnownContactId, ContactType),
                    }
                }, new[]
                {
                    item.Street_1 ?? string.Empty,
                    item.Street_2 ?? string.Empty
                }).CreateIfValid();

        // There is only one email slot, so this loop runs once; it keeps the same shape as the
        // phone and address blocks.
        if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
            foreach (var item in new[]
            {
                new
                {
                    Id = ContactPacketNames.ContactEmailAddress_Personal,
                    Value = Input.Email,
                    Location = AddressPacketLocation.Home
                },
            })
                yield return new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(KnownContactId, item.Id),
                        Location = item.Location,
                        Value = item.Value ?? string.Empty,
                        Parent = PolymorphicIds.From(KnownContactId, ContactType),
                    }
                }.CreateIfValid();

        // Files the contact under the RelatedParty category. The link's id combines the contact id
        // with the category name.
        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
            foreach (var item in new[]
            {
                ContactCategoryPacketNames.RelatedParty
            })
                yield return new Frame<ContactCategoryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(KnownContactId, item),
                        ContactCategory = { Id = item },
                        Participant =
                        {
                            Type = ContactType,
                            Id = KnownContactId
                        }
                    }
                }.CreateIfValid();

        // The first custom-field pass covers lookup-valued inputs through
        // GetCustomFieldPresetValues, which receives the owner id and table and yields finished
        // packets. The second pass below builds plain-value packets inline, and both passes are
        // gated by the same flag.
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
            foreach (var item in GetCustomFieldPresetValues(KnownContactId, ContactType,
            (CustomFieldDefinitionPacketNames.Gender, Input.Gender),
            (CustomFieldDefinitionPacketNames.Immigration_Status, Input.Immigration_Status),
            (CustomFieldDefinitionPacketNames.Citizenship_Status, Input.Citizenship_Status),
            (CustomFieldDefinitionPacketNames.Language_Native, Input.Language),
            (CustomFieldDefinitionPacketNames.Marriage_Status, Input.Marital_Status),
            (CustomFieldDefinitionPacketNames.Birth_Country, Input.Country_Of_Birth),
            (CustomFieldDefinitionPacketNames.Race, Input.Race)
            ))
                yield return item;

        // Each value's id is unique per contact and field. CustomFieldDefinition points at an id
        // built from the contact table and the field name, so every contact's value for one field
        // refers to the same definition.
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
            foreach (var item in new[]
            {
                new
                {
                    // Dates and booleans go through StringValue to become text; Ssn and
                    // Visa_Number are used as the strings they already are.
                    Value = CustomFieldValuePacket.StringValue(Input.Date_Of_Birth),
                    FieldName = CustomFieldDefinitionPacketNames.Birth_Date,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = CustomFieldValuePacket.StringValue(Input.Approximate_DoB),
                    FieldName = CustomFieldDefinitionPacketNames.Birth_Date_Approximate,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Ssn,
                    FieldName = CustomFieldDefinitionPacketNames.SocialSecurityNumber,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Visa_Number,
                    FieldName = CustomFieldDefinitionPacketNames.Visa_Number,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = CustomFieldValuePacket.StringValue(Input.Veteran),
                    FieldName = CustomFieldDefinitionPacketNames.Military_IsVeteran,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = CustomFieldValuePacket.StringValue(Input.Disabled),
                    FieldName = CustomFieldDefinitionPacketNames.Medical_IsDisabled,
                    Status = PacketStatus.Normal
                }
            })
                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Status = item.Status,
                        Id = Frame.AggregateId(KnownContactId, item.FieldName),
                        Value = item.Value ?? string.Empty,
                        Parent = PolymorphicIds.From(KnownContactId, ContactType),
                        CustomFieldDefinition = { Id = Frame.AggregateId(ContactType, item.FieldName) }
                    }
                }.CreateIfValid();

        // The participation packet reuses the contact id as its own id. The role candidates list
        // the party's relationship type first and the RelatedParty category name second, and
        // blanks are removed before Coalesce picks a role. A missing relationship type therefore
        // leaves RelatedParty as the only candidate.
        if (FlagOptions.IsEnabled(Include_MatterParticipatingContact))
            yield return new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = KnownContactId,
                    Matter = { Id = MatterId },
                    Participant =
                    {
                        Type = ContactType,
                        Id = KnownContactId,
                        Role = new[]{
                            Input.Relationship_Type?.Lookup_Value_Name,
                            ContactCategoryPacketNames.RelatedParty
                        }.WhereIsNotBlank().Coalesce()!
                    }
                }
            }.Create();
    }
}
