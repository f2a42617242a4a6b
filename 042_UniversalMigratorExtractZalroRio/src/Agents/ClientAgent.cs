/*
 * Turns one legacy client record into a stream of contact packets: the contact itself, its phone
 * numbers, emails, postal addresses, a Skype alias, a website, a note, custom field values, and a
 * link to a parent group contact. Each section runs only when its own include flag is enabled, so
 * any subset of packet types can be produced in one pass. Every child packet points back to the
 * contact through a parent id built from the client id and the contact packet table. Name parts
 * come from a cached person looked up by the client id, and each frame passes through
 * CreateIfValid before it is yielded in section order.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using static UniversalMigrator.Agents.FlagOptions;
using UniversalMigrator.Extract.ZalroRio.Legacy;

using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

/// <summary>
/// (=/client) <b>Persons With Emails, Addresses, and Phone Numbers</b><br/>
///  - Phone Numbers:{Fax (work), Cell, Phone (work)} as Extracted from legacy [Client] items.
///  - Emails
///    - Work      (Note: Default Email set `IsPrimary`) as Extracted from legacy [Client] items.
///  - Postal Addresses
///    - Work
///  - Social Addresses
///    - Skype
///  - Web Addresses
///    - Web Site
///  - Notes, Custom Field Values and the parent group Contact.
/// Cached Lookups:
///  - people          - [Person] Items.
/// </summary>
internal class ClientAgent : Agent<Client, Include_Any>
{
    /// <summary>
    /// One include flag per section below; each is checked with FlagOptions.IsEnabled just before
    /// its section, and a disabled flag skips that section's packets entirely.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

    /// <summary>
    /// Indexed by client id in ConvertItemAsync; only the first person found for that id is used to
    /// supply name parts.
    /// </summary>
    public required PersonCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Client Input,
        QueryExtractorInputContext InputContext)
    {
        // The string form of the client id is the contact's own id, the parent id of every child
        // packet, and part of most aggregate ids below.
        var id = $"{Input.Id}";
        // All parent references point at the contact packet table, so children of this client
        // attach to the contact created in the first section.
        var relatedType = MigrationDbContextTables.ContactPacket;

        if (FlagOptions.IsEnabled(Include_Contact))
        {
            ContactPacketKind kind = ContactPacketKind.Organization;
            // Bank, Corporation and any unlisted client type map to Organization; only Person maps
            // to Person, so the initial value above is always replaced.
            kind = Input.Type switch
            {
                ClientType.Bank => ContactPacketKind.Organization,
                ClientType.Corporation => ContactPacketKind.Organization,
                ClientType.Person => ContactPacketKind.Person,
                _ => ContactPacketKind.Organization,
            };

            // Names default to empty so a client with no cached person still yields a contact
            // whose name comes only from Input.Name as FullName.
            var first = string.Empty;
            var last = string.Empty;
            string? prefix = string.Empty, suffix = string.Empty;

            // Prefer stronger typed Person naming when available.
            Person? person = Cache.ByIds[Input.Id].FirstOrDefault();
            // When a person exists, its first, last, prefix and suffix replace the empty defaults;
            // FullName still comes from the client.
            if (person is not null)
            {
                first = person.FirstName;
                last = person.LastName;
                prefix = person.Prefix;
                var title = person.Title;
                suffix = person.Suffix;
            }

            Frame<ContactPacket> item = new()
            {
                Original = new()
                {
                    Id = id,
                    Kind = kind,
                    FullName = Input.Name,
                    Prefix = prefix,
                    FirstName = first,
                    LastName = last,
                    Suffix = suffix,
                },
            };

            // The frame is validated before it is yielded; the same create-then-yield step closes
            // every section.
            var f = item.CreateIfValid();
            yield return f!;
        }

        // Five fixed slots, one packet each, in the order Phone1, Phone2, Cell, Fax1, Fax2;
        // display order restarts at 1 for each location and kind pair.
        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
        {
            // DisplayOrder keeps the same order as in the input data
            (AddressPacketLocation Location, PhoneAddressPacketKind Kind, int DisplayOrder, string Label, string? Number)[] phones =
            [
                new(AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 1, string.Empty, Input.Phone1),
                new(AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 2, string.Empty, Input.Phone2),
                new(AddressPacketLocation.Mobile, PhoneAddressPacketKind.Phone, 1, string.Empty, Input.Cell),
                new(AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 1, string.Empty, Input.Fax1),
                new(AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 2, string.Empty, Input.Fax2),
            ];
            foreach (var (Location, Kind, DisplayOrder, Label, Number) in phones)
            {
                // The location, kind and order triple keeps slot ids apart even where orders
                // repeat. For client 42, Phone2 gives AggregateId("42","Work","Phone","2") and
                // Cell gives AggregateId("42","Mobile","Phone","1").
                string aggregateId = Frame.AggregateId(id, $"{Location}", $"{Kind}", $"{DisplayOrder}");
                Frame<PhoneAddressPacket> item = new()
                {
                    Original = new()
                    {
                        Id = aggregateId,
                        Kind = Kind,
                        Subject = Label,
                        Location = Location,
                        PhoneNumber = Number,
                        Parent = PolymorphicIds.From(id, relatedType),
                    },
                };

                var f = item.CreateIfValid();
                yield return f!;
            }
        }

        // Four work emails. Only Email_Default is marked primary and takes order 1; the numbered
        // emails follow as orders 2 to 4.
        if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
        {
            (int DisplayOrder, AddressPacketLocation Location, bool IsPrimary, string? Value)[] emails =
            [
                new( 1,         AddressPacketLocation.Work, true, Input.Email_Default),
                new( 2,         AddressPacketLocation.Work, false, Input.Email1),
                new( 3,         AddressPacketLocation.Work, false, Input.Email2),
                new( 4,         AddressPacketLocation.Work, false, Input.Email3),
            ];

            foreach (var (DisplayOrder, Location, IsPrimary, Value) in emails)
            {
                Frame<EmailAddressPacket> item = new()
                {
                    Original = new()
                    {
                        Id = Frame.AggregateId(MigrationDbContextTables.ContactPacket, $"{DisplayOrder}", id),
                        DisplayOrder = DisplayOrder,
                        Location = Location,
                        IsPrimary = IsPrimary,
                        Value = Value,
                        Parent = PolymorphicIds.From(id, relatedType),
                    },
                };

                var f = item.CreateIfValid();
                yield return f!;
            }
        }

        // Two work addresses from the Address1 and Address2 field groups, with display orders 1
        // and 2.
        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
        {
            (int DisplayOrder, string? Street, string? CEDEX, string? City, string? Region, string? Country, string? PostalCode)[] addresses =
            [
                new(1, Input.Address1_Street, Input.Address1_CEDEX, Input.Address1_City, Input.Address1_Region, Input.Address1_Country, Input.Address1_PostalCode),
                new(2, Input.Address2_Street, Input.Address2_CEDEX, Input.Address2_City, Input.Address2_Region, Input.Address2_Country, Input.Address2_PostalCode),
            ];
            foreach (var (DisplayOrder, Street, CEDEX, City, Region, Country, PostalCode) in addresses)
            {
                Frame<PostalAddressPacket> item = new Frame<PostalAddressPacket>()
                {
                    Original = new()
                    {
                        Id = Frame.AggregateId(MigrationDbContextTables.ContactPacket, $"{DisplayOrder}", id),
                        DisplayOrder = DisplayOrder,
                        Location = AddressPacketLocation.Work,
                        City = City,
                        Region = Region,
                        PostalCode = PostalCode,
                        County = CEDEX,
                        Country = Country,
                        Parent = PolymorphicIds.From(id, relatedType),
                    },
                }
                .WithStreets([Street])
                ;

                var f = item.CreateIfValid();
                yield return f!;
            }
        }

        if (FlagOptions.IsEnabled(Include_ContactSocialAddress))
        {
            // Only one Skype alias exists per client, so the plain client id serves as this
            // packet's id.
            Frame<SocialAddressPacket> item = new()
            {
                Original = new()
                {
                    Id = id,
                    Location = AddressPacketLocation.Work,
                    Alias = Input.Social_Skype,
                    Platform = SocialAddressPacketPlatforms.Skype,
                    Parent = PolymorphicIds.From(id, relatedType),
                },
            };

            var f = item.CreateIfValid();
            yield return f!;
        }

        if (FlagOptions.IsEnabled(Include_ContactWebAddress))
        {
            // Again one packet per client, so the plain client id is the id; the value is the
            // client's website.
            Frame<WebAddressPacket> item = new()
            {
                Original = new()
                {
                    Id = id,
                    Location = AddressPacketLocation.Work,
                    Value = Input.Website,
                    Parent = PolymorphicIds.From(id, relatedType),
                },
            };

            var f = item.CreateIfValid();
            yield return f!;
        }

        if (FlagOptions.IsEnabled(Include_ContactNote))
        {
            Frame<NotePacket> item = new()
            {
                Original = new()
                {
                    Id = Frame.AggregateId(id, MigrationDbContextTables.ContactPacket),
                    Description = TextMember.FromText(Input.Note_Remark),
                    Parent = PolymorphicIds.From(id, relatedType),
                },
            };

            var f = item.CreateIfValid();
            yield return f!;
        }

        // Each pair is a custom field key and the value to store for this client.
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
        {
            (string Key, string? Value)[] custom =
            [
                ( CustomFieldDefinitionPacketNames.Marriage_Status,Frame.PrefixId(Frame.AggregateId(relatedType,CustomFieldDefinitionPacketNames.Marriage_Status),$"{Input.CustomContact_MaritalStatus_Id}"))
				,   ( CustomContact_BankAccount1_Account,                Input.CustomContact_BankAccount1_Account)
				,   ( CustomContact_BankAccount2_Account,                Input.CustomContact_BankAccount2_Account)
				,   ( CustomContact_BankAccount3_Account,                Input.CustomContact_BankAccount3_Account)
				,   ( CustomContact_BankAccount1_BIC,                    Input.CustomContact_BankAccount1_BIC)
				,   ( CustomContact_BankAccount2_BIC,                    Input.CustomContact_BankAccount2_BIC)
				,   ( CustomContact_BankAccount3_BIC,                    Input.CustomContact_BankAccount3_BIC)
				,   ( CustomContact_BankAccount1_Label,                  Input.CustomContact_BankAccount1_Label)
				,   ( CustomContact_BankAccount2_Label,                  Input.CustomContact_BankAccount2_Label)
				,   ( CustomContact_BankAccount3_Label,                  Input.CustomContact_BankAccount3_Label)
				,   ( CustomContact_BankAccount1_IBAN,                   Input.CustomContact_BankAccount1_IBAN)
				,   ( CustomContact_BankAccount2_IBAN,                   Input.CustomContact_BankAccount2_IBAN)
				,   ( CustomContact_BankAccount3_IBAN,                   Input.CustomContact_BankAccount3_IBAN)
				,   ( CustomContact_BankAccount_Foreign_Account,         Input.CustomContact_BankAccount_Foreign_Account)
				,   ( CustomContact_BankAccount_Foreign_Label,           Input.CustomContact_BankAccount_Foreign_Label)
				,   ( Custom_Contact_Unknown_BCE,                        Input.CustomContact_Unknown_BCE)
				,   ( Custom_Contact_Unknown_RCB,                        Input.CustomContact_Unknown_RCB)
				,   ( Custom_Contact_Unknown_TVA,                        Input.CustomContact_Unknown_TVA)
				,   ( Custom_Contact_Unknown_RCSCity,                    Input.CustomContact_Unknown_RCSCity)
				,   ( CustomContact_Type, Frame.AggregateId(relatedType, CustomContact_Type, $"{Input.Type}"))
           ];
            foreach (var (Key, Value) in custom)
            {
                // The definition id depends only on the table and key, so every client's value for
                // one key links to the same definition.
                var customId = Frame.AggregateId(relatedType, Key);
                Frame<CustomFieldValuePacket> item = new()
                {
                    Original = new()
                    {
                        Id = Frame.AggregateId(id, customId),
                        Value = Value,
                        Parent = PolymorphicIds.From(id, relatedType),
                        CustomFieldDefinition = { Id = customId },
                    },
                };

                var f = item.CreateIfValid();
                yield return f!;
            }
        }

        if (FlagOptions.IsEnabled(Include_ContactRelatedContact))
        {
            // The parent group's id is the string form of ParentContactId.
            var pKey = $"{Input.ParentContactId}";
            Frame<ContactRelatedEntityPacket> item = new()
            {
                Original = new()
                {
                    Id = Frame.AggregateId(pKey, id),
                    Parent = new()
                    {
                        Type = relatedType,
                        Id = pKey,
                        Kind = ContactRelatedEntityPacketKind.Group,
                        Role = ContactRelatedEntityPacketKind.Group,
                    },
                    Child = new()
                    {
                        Type = relatedType,
                        Id = id,
                        Kind = ContactRelatedEntityPacketKind.GroupMember,
                        Role = ContactRelatedEntityPacketKind.GroupMember
                    },
                },
            };

            var f = item.CreateIfValid();
            yield return f!;
        }
    }
}
