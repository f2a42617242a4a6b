/*
 * Converts one legacy Client record into a stream of contact-related packets: the contact itself,
 * its postal address, notes, phone numbers, web address, email address and custom field values.
 * Each group is emitted only when its injected Include switch reports enabled, and the groups are
 * yielded in a fixed order with the contact first. Every child packet builds its Id from the
 * client's Id and points back through a parent reference naming the contact packet table.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Liberate.Agents;

class ClientAgent : Agent<
    Client,
    Include_Any>
{
    /// <summary>
    /// One switch per output group; all are required and init-only, so they must be supplied when
    /// the agent is constructed and cannot change during a run.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }

    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

    public required Include_ContactNote Include_ContactNote { protected get; init; }

    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Client Input,
        QueryExtractorInputContext InputContext)
    {
        // This converted Id is the contact's Id and the base of every child Id, so all packets
        // from one client stay linked through it.
        string Id = GetClientId(Input.Id);
        // Used both as the parent entity name on every child and as the scope for custom field
        // definition Ids.
        var ContactEntityName = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
        {
            // The contact is built with Create, while every child packet below goes through
            // CreateIfValid.
            var Output = new ContactPacket
            {
                Id = Id,

                ReferenceCode = Input.ReferenceCode,

                Prefix = Input.Prefix,
                FirstName = Input.FirstName,
                LastName = Input.LastName,
                Title = Input.Title,
            }.Create();

            yield return Output;
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            // All six legacy address lines are passed in order to WithStreets.
            var Lines = new[]
            {
                Input.Address_Line1,
                Input.Address_Line2,
                Input.Address_Line3,
                Input.Address_Line4,
                Input.Address_Line5,
                Input.Address_Line6
            };

            // The address reuses the bare client Id with no suffix, so a client yields at most one
            // postal address.
            var Output = new PostalAddressPacket
            {
                Id = Id,

                PostalCode = Input.Address_PostalCode,
                County = Input.Address_Dx,

                Parent = PolymorphicIds.From(Id, ContactEntityName)
            }.WithStreets(Lines).CreateIfValid();

            yield return Output;
        }

        if (Include_ContactNote.IsEnabled())
        {
            // Note Ids combine the client Id with the note's position from WithIndexes, so they
            // depend on the order of QuickNotes.
            foreach (var (Index, Text) in Input.QuickNotes.WithIndexes())
            {
                var Output = new NotePacket
                {
                    Id = Frame.AggregateId(Id, $"{Index}"),

                    Description = TextMember.FromText(Text),

                    Parent = PolymorphicIds.From(Id, ContactEntityName)
                }.CreateIfValid();

                yield return Output;
            }
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Five fixed slots, each keyed by its label. Direct shares the Work location with the
            // work phone but has display order 2, so it is placed after it. Fax is told apart by
            // its Kind rather than its location.
            var Numbers = new(
                string Subject,
                string? PhoneNumber,
                AddressPacketLocation Location,
                PhoneAddressPacketKind Kind,
                int DisplayOrder)[]
            {
                new(Labels.Phone_Home, Input.Phone_Home, AddressPacketLocation.Home, PhoneAddressPacketKind.Phone, 1),
                new(Labels.Phone_Work, Input.Phone_Work, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 1),
                new(Labels.Phone_Mobile, Input.Phone_Mobile, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Phone, 1),
                new(Labels.Phone_Direct, Input.Phone_Direct, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 2),
                new(Labels.Phone_Fax, Input.Phone_Fax, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 1),
            };

            // A packet is attempted for every slot, even one whose number is null, and each is
            // passed through CreateIfValid.
            foreach (var (Subject, PhoneNumber, Location, Kind, DisplayOrder) in Numbers)
            {
                var Output = new PhoneAddressPacket
                {
                    Id = Frame.AggregateId(Id, Subject),

                    Kind = Kind,

                    DisplayOrder = DisplayOrder,

                    Subject = Subject,
                    Location = Location,

                    PhoneNumber = PhoneNumber,

                    Parent = PolymorphicIds.From(Id, ContactEntityName)
                }.CreateIfValid();

                yield return Output;
            }
        }

        if (Include_ContactWebAddress.IsEnabled())
        {
            // A one-entry array keeps the same slot-and-loop shape as the phone numbers.
            var Urls = new(
                string Subject,
                string? Url,
                AddressPacketLocation Location,
                int DisplayOrder)[]
            {
                new(Labels.Phone_Work, Input.WebAddress, AddressPacketLocation.Work, 1),
            };

            foreach (var (Subject, Url, Location, DisplayOrder) in Urls)
            {
                var Output = new WebAddressPacket
                {
                    Id = Frame.AggregateId(Id, Subject),

                    DisplayOrder = DisplayOrder,

                    Subject = Subject,
                    Location = Location,

                    Value = Url,

                    Parent = PolymorphicIds.From(Id, ContactEntityName)
                }.CreateIfValid();

                yield return Output;
            }
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // Same single-slot pattern as the web address, holding the client's one email value.
            var Emails = new(
                string Subject,
                string? Email,
                AddressPacketLocation Location,
                int DisplayOrder)[]
            {
                new(Labels.Phone_Work, Input.Email, AddressPacketLocation.Work, 1),
            };

            foreach (var (Subject, Email, Location, DisplayOrder) in Emails)
            {
                var Output = new EmailAddressPacket
                {
                    Id = Frame.AggregateId(Id, Subject),

                    DisplayOrder = DisplayOrder,

                    Subject = Subject,
                    Location = Location,

                    Value = Email,

                    Parent = PolymorphicIds.From(Id, ContactEntityName)
                }.CreateIfValid();

                yield return Output;
            }
        }

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // Each pair maps a custom field definition name to the client's value converted by
            // StringValue. The national insurance number fills the tax identification field.
            var FieldValues = new (string DefinitionPacketId, string Value)[]
            {
                (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.Custom_DateOfBirth)),
                (CustomFieldDefinitionPacketNames.DriversLicense_Number, CustomFieldValuePacket.StringValue(Input.Custom_DriversLicenseNumber)),
                (CustomFieldDefinitionPacketNames.Passport_Number, CustomFieldValuePacket.StringValue(Input.Custom_PassportNumber)),
                (CustomFieldDefinitionPacketNames.Tax_IdentificationNumber, CustomFieldValuePacket.StringValue(Input.Custom_NationalInsuranceNumber)),
            };

            foreach (var (DefinitionPacketId, Value) in FieldValues)
            {
                var Output = new CustomFieldValuePacket
                {
                    Id = Frame.AggregateId(Id, DefinitionPacketId),

                    Value = Value,

                    Parent = PolymorphicIds.From(Id, ContactEntityName),

                    CustomFieldDefinition =
                    {
                        Id = Frame.AggregateId(ContactEntityName, DefinitionPacketId),
                    },
                }.CreateIfValid();

                yield return Output;
            }
        }
    }
}
