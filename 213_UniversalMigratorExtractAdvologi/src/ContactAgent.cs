/*
 * Turns each account record read from the API into a stream of migration packets: a person
 * contact, then its postal addresses, website, phone and fax numbers, and custom field values.
 * GetItemsAsync supplies the accounts from the injected query, and ConvertItemAsync emits the
 * packets for one account, with each section gated by its own Include_ switch. Every child packet
 * points back to the contact through a parent id built from the account Id. Its own Id is
 * aggregated from that same account Id plus a fixed tag, so all packets from one account share one
 * key.
 */
using Autofac;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

/// <summary>
/// All collaborators arrive through required init-only properties, so an instance cannot be built
/// without setting each of them.
/// </summary>
class ContactAgent

    : Agent<AccountJson, Include_Any>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(AccountJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // When the account has no Id, the literal text "who" is used as the key, so every packet
        // below still gets a non-null id and parent.
        String who = Input.Id ?? nameof(who);
        // Status is computed once per account, and only the contact packet carries it.
        PacketStatus kind = GetPacketStatus(Input);

        if (Include_Contact.IsEnabled())
        {
            String name = Input.Name ?? nameof(name);
            ContactPacketKind type = ContactPacketKind.Person;
            var Item = new Frame<ContactPacket>
            {
                Original =
                {
                    Status = kind,
                    Id = who,
                    Kind = type,
                    FullName = name
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            }.WithMeta(Input)
                .Create();
            yield return Item;
        }


        // Include_ContactPostalAddress
        if (Include_ContactPostalAddress.IsEnabled())
            foreach (var (where, address) in new[]
                     {
                         ("where", Input.BillingAddress),
                         ("address", Input.ShippingAddress)
                     })
            {
                // Null or blank addresses are skipped; in a kept address each null part is
                // replaced by the literal name of its property, e.g. a missing City becomes
                // "City".
                if (address is { } && address.IsNotBlank())
                {
                    // The tuple tag, "where" for billing and "address" for shipping, goes into the
                    // Id, so the two addresses of one account get distinct ids.
                    var Item = new Frame<PostalAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId
                                (
                                    who,
                                    where
                                ),
                            Location = AddressPacketLocation.Other,
                            City = address.City ?? nameof(address.City),
                            Region = address.State ?? nameof(address.State),
                            PostalCode = address.PostalCode ?? nameof(address.PostalCode),
                            Country = address.Country ?? nameof(address.Country),
                            Parent = PolymorphicIds.From(who, MigrationDbContextTables.ContactPacket)
                        }
                    }.WithStreets(new[] { address.Street ?? nameof(address.Street) })
                        .Create();
                    yield return Item;
                }
            }


        // Include_ContactWebAddress
        if (Include_ContactWebAddress.IsEnabled())
            if (Input.Website is { } webAddress && webAddress.IsNotBlank())
            {
                // An account has at most one website, so its Id is aggregated from the account Id
                // alone.
                var Item = new Frame<WebAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId
                            (
                                who
                            ),
                        Location = AddressPacketLocation.Business,
                        Value = webAddress,
                        Parent = PolymorphicIds.From(who, MigrationDbContextTables.ContactPacket)
                    }
                }.Create();
                yield return Item;
            }


        // Include_ContactPhoneNumber
        if (Include_ContactPhoneNumber.IsEnabled())
            foreach (var (where, number, location, type) in new[]
                     {
                         ("where", Input.Phone, AddressPacketLocation.Business, PhoneAddressPacketKind.Voice),
                         ("number", Input.Fax, AddressPacketLocation.Business, PhoneAddressPacketKind.Fax),
                     })
            {
                // Phone becomes a voice number tagged "where" and Fax a fax number tagged
                // "number"; the tag serves as both the Id suffix and the Subject, and blank
                // numbers are skipped.
                if (number is { } phoneNumber && phoneNumber.IsNotBlank())
                {
                    var Item = new Frame<PhoneAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(who, where),

                            Kind = type,
                            Subject = where,
                            Location = location,
                            PhoneNumber = phoneNumber,
                            Parent = PolymorphicIds.From(who, MigrationDbContextTables.ContactPacket)
                        }
                    }.Create();
                    yield return Item;
                }
            }


        // Custom field values are produced only when the switch is on and the schema cache holds a
        // value; the reader's packets are passed through unchanged.
        if (Include_ContactCustomFieldValue.IsEnabled())
            if (Schemas.Value is { } Schema)
            {
                AccountSchemaReader Reader = new();
                foreach (var Value in Reader.GetCustomFieldValues(Tables, TableNames, Input, Schema))
                    yield return Value;
            }
    }

    /// <summary>
    /// Returns the injected account query itself as the stream of accounts to convert.
    /// </summary>
    protected override IAsyncEnumerable<AccountJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
    /// <summary>
    /// Each Include_ switch decides through IsEnabled whether its section of ConvertItemAsync emits
    /// anything.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required AccountApiQuery Cache { protected get; init; }
    public required RecordTypeApiCache RecordTypes { protected get; init; }
    /// <summary>
    /// The table name resolver and table cache are handed to AccountSchemaReader when custom field
    /// values are read.
    /// </summary>
    public required TableNameResolver TableNames { protected get; init; }
    public required TableApiCache Tables { protected get; init; }
    public required AccountSchemaApiCache Schemas { protected get; init; }
}
