/*
 * Turns one matter participating contact record into a stream of migration packets: an individual
 * contact, an employer-name custom field value, postal, email, web and phone addresses, and a
 * note. Each group is produced only when its Include flag reports enabled, and the groups are
 * yielded in a fixed order with the contact packet first. Every child packet points back to the
 * contact through a polymorphic parent built from the contact id and the contact packet table
 * name. Packet ids come from Frame.AggregateId over the contact id plus a per-kind name, and some
 * also include the value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.EvlaVel.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.EvlaVel.Agents;

/// <summary>
/// The required Include properties are set at construction and only read here, so each packet group
/// can be switched on or off independently.
/// </summary>
internal class MatterParticipatingContactAgent : Agent<MatterParticipatingContact, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(
        MatterParticipatingContact Input,
        QueryExtractorInputContext InputContext
    )
    {
        // This single id is used for the contact packet and as the parent of every child packet.
        // Children keep referring to it even when the contact packet itself is switched off.
        var contactId = MatterParticipatingContactId(Input.Id);

        // Cached once and reused as the parent table for all address and note packets. The custom
        // field value carries its own table in its tuple instead.
        var contactPacketTable = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
        {
            var value = new Frame<ContactPacket>
            {
                Original =
                {
                    Id = contactId,
                    Kind = ContactPacketKind.Individual,

                    FullName = Input.FullName,

                    Prefix = Input.Prefix,
                    FirstName = Input.FirstName,
                    LastName = Input.LastName
                }
            }.Create();
            yield return value;
        }

        // Maps the source Company text onto the employer-name custom field of the contact.
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            (string Table, string CustomFieldName, string? Value)[] valueTuples =
            [
                (
                    MigrationDbContextTables.ContactPacket,
                    CustomFieldDefinitionPacketNames.Employer_Name,
                    Input.Company
                )
            ];
            foreach (var (table, customFieldName, value) in valueTuples)
            {
                // The value id includes the value text, while the definition id is built only from
                // the table and field name. Every contact's employer value therefore points at the
                // same definition.
                var value2 = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, customFieldName, value),
                        Value = value,
                        Parent = PolymorphicIds.From(contactId, table),
                        CustomFieldDefinition = { Id = Frame.AggregateId(table, customFieldName) }
                    }
                }.CreateIfValid();
                yield return value2;
            }
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            // Both legal and postal addresses are tagged with the same shipping location kind.
            // Grouping ignores case, so an identical address in both fields produces one packet,
            // and blank addresses are dropped before any packet is built.
            foreach (var groupedValue in new (string? Address, string LocationKindName)[]
                     {
                         (Input.PostalAddress, LocationKindChoiceNames.Shipping.Shipping),
                         (Input.LegalAddress, LocationKindChoiceNames.Shipping.Shipping)
                     }
                         .GroupBy(x => x.Address, StringComparer.InvariantCultureIgnoreCase)
                         .Where(x => x.Key.IsNotBlank())
                         .ToList())
            {
                // For two addresses in one group, such as "1 Main St" and "1 MAIN ST", the group
                // key keeps the spelling seen first. That is the postal address, which becomes the
                // street text.
                var address = groupedValue.Key;
                // Every element in a group carries the same shipping kind here, so the combined
                // name equals that kind.
                var locationKindName = groupedValue.Select(x => x.LocationKindName).Coalesce();

                // The id is derived from the contact, the location kind and the address text, so
                // differing postal and legal addresses get distinct ids.
                var value2 = new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, locationKindName, address),
                        Location = AddressPacketLocation.Physical,
                        Parent = PolymorphicIds.From(contactId, contactPacketTable),
                    }
                }.WithStreets([address]).CreateIfValid();
                yield return value2;
            }
        }

        // The id comes only from the contact and the location kind, not the address. Each contact
        // therefore has at most one email id, and a changed address keeps the same id.
        if (Include_ContactEmailAddress.IsEnabled())
        {
            (string LocationKindName, string? Email)[] valueTuples =
            [
                (
                    LocationKindChoiceNames.Email.Email,
                    Input.Email
                )
            ];
            foreach (var (locationKindName, email) in valueTuples)
            {
                var value2 = new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, locationKindName),
                        Location = AddressPacketLocation.Physical,
                        Value = email,
                        Parent = PolymorphicIds.From(contactId, contactPacketTable),
                    }
                }.CreateIfValid();
                yield return value2;
            }
        }

        // As with email, the id ignores the address text, giving one web address id per contact.
        if (Include_ContactWebAddress.IsEnabled())
        {
            (string LocationKindName, string? Address)[] valueTuples =
            [
                (
                    LocationKindChoiceNames.Web.Web,
                    Input.WebAddress
                )
            ];
            foreach (var (locationKindName, address) in valueTuples)
            {
                var value2 = new Frame<WebAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, locationKindName),
                        Location = AddressPacketLocation.Physical,
                        Value = address,
                        Parent = PolymorphicIds.From(contactId, contactPacketTable),
                    }
                }.CreateIfValid();
                yield return value2;
            }
        }

        // Each of the four phone fields gets its own location kind, which keeps their ids
        // distinct. Only the main number is flagged primary, and the fax entry uses the Fax kind
        // while the others use Phone.
        if (Include_ContactPhoneNumber.IsEnabled())
        {
            (string LocationKindName, string? PhoneAddress, AddressPacketLocation AddressPacketLocation,
                PhoneAddressPacketKind PhoneAddressPacketKind, bool IsPrimary)[] valueTuples =
            [
                (
                    LocationKindChoiceNames.Home.Main,
                    Input.Phone_Main,
                    AddressPacketLocation.Physical,
                    PhoneAddressPacketKind.Phone,
                    true
                ),
                (
                    LocationKindChoiceNames.Mobile.Mobile,
                    Input.Phone_Cell,
                    AddressPacketLocation.Mobile,
                    PhoneAddressPacketKind.Phone,
                    false
                ),
                (
                    LocationKindChoiceNames.Home.Home,
                    Input.Phone_Home,
                    AddressPacketLocation.Home,
                    PhoneAddressPacketKind.Phone,
                    false
                ),
                (
                    LocationKindChoiceNames.Work.Fax,
                    Input.Phone_Fax,
                    AddressPacketLocation.Physical,
                    PhoneAddressPacketKind.Fax,
                    false
                )
            ];
            foreach (var (locationKindName, phoneAddress, addressPacketLocation, phoneAddressPacketKind, isPrimary) in
                     valueTuples)
            {
                // The id depends on the contact and location kind, not the number. Every phone id
                // stays tied to its slot even when the number text differs.
                var value2 = new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, locationKindName),
                        Kind = phoneAddressPacketKind,
                        Location = addressPacketLocation,
                        IsPrimary = isPrimary,
                        PhoneNumber = phoneAddress,
                        Parent = PolymorphicIds.From(contactId, contactPacketTable)
                    }
                }.CreateIfValid();
                yield return value2;
            }
        }

        // The note kind name is taken from the location kind names and then used only to form the
        // note id.
        if (Include_ContactNote.IsEnabled())
        {
            (string NoteKindName, string? Note)[] valueTuples =
            [
                (
                    LocationKindChoiceNames.Other.Notes,
                    Input.Notes
                )
            ];
            foreach (var (noteKindName, note) in valueTuples)
            {
                // The note text is wrapped as a text member for the description. CreateIfValid
                // decides whether a packet is produced from that text.
                var value2 = new Frame<NotePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, noteKindName),
                        Description = TextMember.FromText(note),
                        Parent = PolymorphicIds.From(contactId, contactPacketTable)
                    }
                }.CreateIfValid();
                yield return value2;
            }
        }
    }
}
