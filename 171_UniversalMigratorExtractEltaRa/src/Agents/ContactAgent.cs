/*
 * Turns one legacy Contact record into migration packets: a person contact, its email address, up
 * to three phone numbers, one postal address and a note. Each kind is produced only when its own
 * Include flag is enabled. Every packet's id derives from the contact id, and each dependant's
 * Parent points back through that id and the ContactPacket table name. The contact is emitted with
 * Create, the dependants with CreateIfValid.
 */
using System.Collections.Generic;
using Register.Abstractions;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.EltaRa.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.EltaRa.Agents;

/// <summary>
/// Runs under the Include_Any switch, while the per-kind switches below decide which packets each
/// contact yields.
/// </summary>
internal class ContactAgent : Agent<Contact, Include_Any>
{
    /// <summary>
    /// Required init-only switches, one per packet kind, so whoever constructs the agent must set
    /// all five.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
    {
        // A contact without an Id falls back to TypedId.ZeroString, so every derived id and Parent
        // reference below still gets a value.
        RegisterId contactId = Input.Id ?? TypedId.ZeroString;
        string contactPackets = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
        {
            // Blank name parts are dropped before joining, so FirstName "Ada" with no LastName
            // gives FullName "Ada" and no stray space. Interpolating DisplayNumber, Created_By and
            // Updated_By turns a null into an empty string instead of throwing.
            Frame<ContactPacket> contact = new()
            {
                Original =
                {
                    Id = contactId,
                    Kind = ContactPacketKind.Person,
                    ReferenceCode = $"{Input.DisplayNumber}",
                    FullName = new[] { Input.FirstName, Input.LastName }.WhereIsNotBlank().JoinSpace(),
                    FirstName = Input.FirstName,
                    LastName = Input.LastName,
                    Created =
                    {
                        At = Input.Created_At?.ToDateTime(),
                        By = PolymorphicIds.FromUser($"{Input.Created_By}"),
                    },
                    Updated =
                    {
                        At = Input.Updated_At?.ToDateTime(),
                        By = PolymorphicIds.FromUser($"{Input.Updated_By}"),
                    },
                },
            };

            yield return contact.Create();
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // The email packet reuses the contact's own id, since there is one email per contact.
            // The ! only silences the nullable warning, so a missing email still reaches
            // CreateIfValid.
            Frame<EmailAddressPacket> emailAddress = new()
            {
                Original =
                {
                    Id = contactId,
                    Value = Input.Email!,
                    Parent = PolymorphicIds.From(contactId, contactPackets),
                },
            };

            yield return emailAddress.CreateIfValid();
        }

        // Each phone slot is one row of this table, so adding a fourth phone means adding a row
        // rather than a new block.
        if (Include_ContactPhoneNumber.IsEnabled())
        {
            (string propertyName, string? propertyValue, AddressPacketLocation location, PhoneAddressPacketKind kind, int displayOrder)[] phoneNumbers =
            [
                (AddressPacketSubjectNames.Phone1, Input.Phone1, AddressPacketLocation.None, PhoneAddressPacketKind.Private, 1),
                (AddressPacketSubjectNames.Phone2, Input.Phone2, AddressPacketLocation.None, PhoneAddressPacketKind.Private, 2),
                (AddressPacketSubjectNames.Phone3, Input.Phone3, AddressPacketLocation.None, PhoneAddressPacketKind.Private, 3),
            ];

            foreach ((string propertyName, string? propertyValue, AddressPacketLocation location, PhoneAddressPacketKind kind, int displayOrder) in phoneNumbers)
            {
                // Ids combine the contact id with the slot's subject name, so Phone1, Phone2 and
                // Phone3 of one contact get distinct, repeatable ids. Empty slots are still built
                // and handed to CreateIfValid.
                Frame<PhoneAddressPacket> phoneNumber = new()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, propertyName),
                        Kind = kind,
                        DisplayOrder = displayOrder,
                        Subject = propertyName,
                        Location = location,
                        PhoneNumber = propertyValue,
                        Parent = PolymorphicIds.From(contactId, contactPackets),
                    },
                };

                yield return phoneNumber.CreateIfValid();
            }
        }

        // This uses the same table-driven shape as the phones, currently with a single office
        // address whose id is built from the contact id and Address1.
        if (Include_ContactPostalAddress.IsEnabled())
        {
            (string PropertyName, string? StreetAddress, string? City, string? Region, string? PostalCode, string? Country, AddressPacketLocation Location, int DisplayOrder)[] postalAddresses =
            [
                (
                    AddressPacketSubjectNames.Address1,
                    Input.Address_Street1,
                    Input.Address_City,
                    Input.Address_Region,
                    Input.Address_PostalCode,
                    Input.Address_Country,
                    AddressPacketLocation.Office,
                    1
                ),
            ];

            foreach ((string PropertyName, string? StreetAddress, string? City, string? Region, string? PostalCode, string? Country, AddressPacketLocation Location, int DisplayOrder) in postalAddresses)
            {
                Frame<PostalAddressPacket> postalAddress = new()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, PropertyName),
                        DisplayOrder = DisplayOrder,
                        Subject = PropertyName,
                        Location = Location,
                        City = City,
                        Region = Region,
                        PostalCode = PostalCode,
                        Country = Country,
                        Parent = PolymorphicIds.From(contactId, contactPackets),
                    },
                };

                // The street line is supplied through WithStreets rather than as a member in the
                // initializer.
                yield return postalAddress.WithStreets(
                    StreetAddress
                ).CreateIfValid();
            }
        }

        if (Include_ContactNote.IsEnabled())
        {
            // The note id puts the Contact parent name first and the contact id second, the same
            // scheme ContactNoteAgent applies to a note's own id.
            Frame<NotePacket> note = new()
            {
                Original =
                {
                    Id = Frame.AggregateId(NotePacketParentNames.Contact, contactId),
                    Description = TextMember.FromText(Input.Note),
                    Parent = PolymorphicIds.From(contactId, contactPackets),
                },
            };

            yield return note.CreateIfValid();
        }
    }
}
