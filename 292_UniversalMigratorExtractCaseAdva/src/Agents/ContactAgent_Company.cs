/*
 * Converts each cached company record into migration packets: an organization contact, one postal
 * address, three phone entries, one website and a contact-category participation. GetItemsAsync
 * hands the cache to the agent base, which calls ConvertItemAsync once per record. Every packet is
 * keyed off the same contact id, and the child packets point back to it through a Parent reference
 * to the contact packet table.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

/// <summary>
/// Agent for company contacts, configured through required init-only flags and a cache that the
/// base type reads through protected getters.
/// </summary>
internal class ContactAgent_Company : Agent<Contact_Company, Include_Any>
{
    /// <summary>
    /// Each Include flag gates one block in ConvertItemAsync, and each block is checked on its own.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    
    /// <summary>
    /// Source of the records that this agent converts.
    /// </summary>
    public required Contact_CompanyCache Cache { protected get; init; }
    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Contact_Company Input,
        QueryExtractorInputContext InputContext
    )
    {
        // The shared key for every packet from this record; children combine it with a fixed
        // suffix string through Frame.AggregateId, so their ids stay stable per record.
        var contactId = GetContactId_Company(Input.Id);
        // Passed to PolymorphicIds.From so each child's Parent names both the contact id and the
        // table it lives in.
        var contactPacketKind = MigrationDbContextTables.ContactPacket;

        // The blocks do not depend on each other: with this flag off, the child packets below are
        // still emitted and still reference contactId.
        if (FlagOptions.IsEnabled(Include_Contact))
        {
            // The update timestamp is converted to the target time zone before the contact packet
            // is created.
            yield return new ContactPacket()
            {
                Id = contactId,
                Kind = ContactPacketKind.Organization,
                FullName = Input.FullName,
                Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
            }
            .Create();
        }
        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
        {
            // A one-row table of tuples; the nested (Region, PostalCode) pair is deconstructed
            // along with the rest. To add an address, add a row with its own id suffix.
            foreach (
                var (
                    contactPostalAddressId,
                    contactPostalAddressSubject,
                    contactPostalAddressLocation,
                    contactPostalAddressDisplayOrder,
                    Address_Line1,
                    Address_Line2,
                    Address_City,
                    (Address_Region,
                    Address_PostalCode)
                ) in new[]
                {
                    (
                        "Primary_Address",
                        "Primary",
                        AddressPacketLocation.OfficeBusiness,
                        1,
                        Input.Address_Line1,
                        Input.Address_Line2,
                        Input.Address_City,
                        (
                            Input.Address_Region,
                            Input.Address_PostalCode
                        )
                    )
                }
            )
            {
                // This packet is marked primary and gets both address lines as streets; it is
                // finished with CreateIfValid rather than Create.
                yield return new PostalAddressPacket()
                {
                    Id = Frame.AggregateId(contactId, contactPostalAddressId),
                    DisplayOrder = contactPostalAddressDisplayOrder,
                    Subject = contactPostalAddressSubject,
                    Location = contactPostalAddressLocation,
                    IsPrimary = true,
                    City = Address_City,
                    Region = Address_Region,
                    PostalCode = Address_PostalCode,
                    Parent = PolymorphicIds.From(contactId, contactPacketKind)
                }
                .WithStreets([Address_Line1, Address_Line2])
                .CreateIfValid();
            }
        }
        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
        {
            // Each of the three rows has display order 1. The id suffixes ("Phone_Primary",
            // "Phone_Fax", "Phone_Other") keep their aggregate ids apart under the same contact.
            foreach (
                var (phoneAddressId, phoneAddressSubject, phoneAddressLocation, phoneAddressKind, phoneAddressDisplayOrder, number, extension) in new[]
                {
                    ("Phone_Primary", "Primary", AddressPacketLocation.OfficeBusiness, PhoneAddressPacketKind.Landline, 1, Input.Phone_Primary, Input.Phone_Primary_Ext),
                    ("Phone_Fax", "Fax", AddressPacketLocation.OfficeBusiness, PhoneAddressPacketKind.Facsimile, 1, Input.Phone_Fax, Input.Phone_Fax_Ext),
                    ("Phone_Other", "Other", AddressPacketLocation.OfficeBusinessDirect, PhoneAddressPacketKind.Landline, 1, Input.Phone_Other, Input.Phone_Other_Ext)
                }
            )
            {
                // Fax rows use the Facsimile kind, while primary and other rows use Landline; only
                // the other row uses the direct business location.
                yield return new PhoneAddressPacket()
                {
                    Id = Frame.AggregateId(contactId, phoneAddressId),
                    Kind = phoneAddressKind,
                    DisplayOrder = phoneAddressDisplayOrder,
                    Subject = phoneAddressSubject,
                    Location = phoneAddressLocation,
                    PhoneNumber = number,
                    Extension = extension,
                    Parent = PolymorphicIds.From(contactId, contactPacketKind)
                }
                .CreateIfValid();
            }
        }
        if (FlagOptions.IsEnabled(Include_ContactWebAddress))
        {
            foreach (
                var (webAddressId, webAddressLocation, webAddressDisplayOrder, webAddressValue) in new[]
                {
                    (
                        "Website_Primary",
                        AddressPacketLocation.OfficeBusiness,
                        1,
                        Input.Website
                    )
                }
            )
            {
                // The raw Website value is used as given.
                yield return new WebAddressPacket()
                {
                    Id = Frame.AggregateId(contactId, webAddressId),
                    Location = webAddressLocation,
                    DisplayOrder = webAddressDisplayOrder,
                    Value = webAddressValue,
                    Parent = PolymorphicIds.From(contactId, contactPacketKind)
                }
                .CreateIfValid();
            }
        }
        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
        {
            // This reuses contactId as its own Id, takes the category id from the string form of
            // Input.Type, and lists the contact itself as the participant.
            yield return new ContactCategoryParticipatingEntityPacket()
            {
                Id = contactId,
                ContactCategory = { Id = $"{Input.Type}" },
                Participant =
                {
                    Type = MigrationDbContextTables.ContactPacket,
                    Id = contactId
                }
            }
            .Create();
        }
    }

    protected override IAsyncEnumerable<Contact_Company> GetItemsAsync(CancellationToken Token)
    {
        // The cache is returned directly as the item stream.
        return Cache;
    }
}
