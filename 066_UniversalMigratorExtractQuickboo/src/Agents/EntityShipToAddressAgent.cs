/*
 * Turns one ship-to address record into a lazily streamed sequence of contact packets: postal
 * addresses, phone numbers and email addresses from fixed fields, each group gated by its own
 * include flag, then whatever the additional-address helper yields from the record's custom
 * addresses. Every packet derives its id from the same id base built from the record id, and
 * points to the owning entity in the contact packet table. A per-slot index serves as both the id
 * suffix and the display order.
 */
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

[UsedImplicitly]
internal class EntityShipToAddressAgent : Agent<EntityShipToAddress, Include_Any>
{
    /// <summary>
    /// These flags are checked through FlagOptions.IsEnabled. The web and social flags are only
    /// forwarded to the additional-address helper.
    /// </summary>
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(EntityShipToAddress Input,
        QueryExtractorInputContext InputContext)
    {
        string itemId = GetEntityShipToAddressId(Input.Id);

        String tableReference = MigrationDbContextTables.ContactPacket;
        // The parent is the owning entity, not this ship-to record, so every packet attaches to
        // that entity.
        string parentId = GetEntityId(Input.Entity_Id);

        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
        {
            // Each tuple holds the source address, a subject label, a location and a fixed index.
            // The index comes from the slot, not from the loop, so ShipAddress always gets id
            // suffix 3 and display order 3, whatever the other slots hold.
            var addresses = new[]
            {
                (Input.BillingAddress, "Primary", AddressPacketLocation.Billing, 1),
                (Input.BillingAddressBlock, "Billing", AddressPacketLocation.Billing, 2),
                (Input.ShipAddress, "Delivery", AddressPacketLocation.Other, 3),
                (Input.ShipAddressBlock, "Shipping", AddressPacketLocation.Other, 4),
                (Input.ShipToAddress, "Customer", AddressPacketLocation.Other, 5),
            };

            foreach (var (address, name, location, index) in addresses)
            {
                // Distinct drops a description equal to the label, and blank parts are removed
                // before joining. For example, label "Billing" with description "Billing" gives
                // just "Billing", and an empty description also leaves just the label.
                var subject = new[] { name, address.Description }.Distinct().WhereIsNotBlank().JoinDash(1);
                // State and province are merged the same way, so a record filling only one of them
                // gets that value alone.
                var region = new[] { address.State, address.Province }.Distinct().WhereIsNotBlank().JoinDash(1);

                var packet = new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = itemId.PrefixId(index),
                        DisplayOrder = index,
                        Subject = subject,
                        Location = location,
                        City = address.City,
                        Region = region,
                        PostalCode = address.PostalCode,
                        County = address.County,
                        Country = address.Country,
                        Parent = PolymorphicIds.From(parentId, tableReference),
                    }
                }.WithStreets([address.Street_1, address.Street_2, address.Street_3, address.Street_4, address.Street_5]);

                // Metadata comes from the source record and the target time zone. The loop moves
                // on to the next slot whatever CreateIfValid returns.
                yield return packet.WithMeta(Input, TargetTimeZone).CreateIfValid();
            }
        }

        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
        {
            // Phone and Altphone share the Work kind and location and differ only by index 1 and
            // 2; Fax is index 3.
            var data = new[]
            {
                (Input.Phone, PhoneAddressPacketKind.Work, AddressPacketLocation.Work, 1),
                (Input.Altphone, PhoneAddressPacketKind.Work, AddressPacketLocation.Work, 2),
                (Input.Fax, PhoneAddressPacketKind.Fax, AddressPacketLocation.Other, 3)
            };

            foreach (var (phoneNumber, kind, location, index) in data)
            {
                var packet = new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = itemId.PrefixId(index),
                        Kind = kind,
                        DisplayOrder = index,
                        Location = location,
                        PhoneNumber = phoneNumber,
                        Parent = PolymorphicIds.From(parentId, tableReference)
                    }
                };

                yield return packet.WithMeta(Input, TargetTimeZone).CreateIfValid();
            }
        }

        if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
        {
            // Cc is treated as a second work email, ordered after the main email.
            var data = new[]
            {
                (Input.Email, AddressPacketLocation.Work, 1),
                (Input.Cc, AddressPacketLocation.Work, 2)
            };

            foreach (var (email, location, index) in data)
            {
                var packet = new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = itemId.PrefixId($"{index}"),
                        DisplayOrder = index,
                        Location = location,
                        Value = email,
                        Parent = PolymorphicIds.From(parentId, tableReference)
                    }
                };

                yield return packet.WithMeta(Input, TargetTimeZone).CreateIfValid();
            }
        }

        // The custom addresses are parsed with the same id base, parent and table reference as the
        // fixed slots. The helper receives the include flags, so it can apply the same gating to
        // its own packets.
        await foreach (var additionalAddress in AdditionalAddressHelper.ParseAddressAsync(Input.CustomAddresses,
                           itemId,
                           parentId,
                           tableReference,
                           Input,
                           TargetTimeZone,
                           Include_ContactEmailAddress,
                           Include_ContactWebAddress,
                           Include_ContactSocialAddress,
                           Include_ContactPhoneNumber).DefaultAwait())
        {
            // Helper results are yielded unchanged, after all fixed-field packets.
            yield return additionalAddress;
        }
    }
}
