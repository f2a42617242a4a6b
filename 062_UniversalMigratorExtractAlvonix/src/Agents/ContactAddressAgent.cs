/*
 * Turns one legacy contact address row into a postal address packet linked to its owning contact,
 * and yields nothing when postal address inclusion is disabled. The address type and unit type
 * caches supply the subject and unit code, and the unit line is built from them before the packet
 * is created. The parent link uses the same contact packet table and the contact id as text, so
 * the address attaches to the packet that ContactAgent emits for that contact.
 */
namespace UniversalMigrator.Extract.Alvonix.Agents;

using Legacy = Cerenade.Legacy;

internal class ContactAddressAgent : Agent<Cerenade.Legacy.ContactAddress, UniversalMigrator.Agents.Include_Any>
{
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Cerenade.Legacy.ContactAddressTypeCache AddressTypes { protected get; init; }
    public required Cerenade.Legacy.ContactAddressUnitTypeCache UnitTypes { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Cerenade.Legacy.ContactAddress Input, QueryExtractorInputContext InputContext)
    {
        var ContactId = $"{Input.ContactId}";
        var ParentTable = UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket;
        var Id = UniversalMigrator.Storage.Frame.AggregateId(ContactAddressIdPrefix, $"{Input.Id}");
        // Missing types fall back to empty text instead of failing: an address type id with no
        // cache entry gives an empty Subject, and an unknown unit type gives an empty unit code.
        var Subject = AddressTypes.ById.TryGetValue(Input.AddressTypeId)?.Subject ?? Strings.Empty;
        var Unit = UnitTypes.ById.TryGetValue(Input.UnitTypeId)?.Code ?? Strings.Empty;

        if (Include_ContactPostalAddress.IsEnabled())
        {
            // The second street line joins the unit type code and the unit text with a space,
            // after dropping blank parts. For example, code "APT" and unit "4B" give "APT 4B", and
            // an unknown unit type with unit "4B" gives "4B".
            string[] Streets =
            [
                Input.Street1,
                new[] { Unit, Input.Unit }.WhereIsNotBlank().JoinSpace()
            ];

            // Create is used here, not CreateIfValid, so a packet is yielded even when most
            // address fields are empty.
            var Value = new UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.PostalAddressPacket>
            {
                Original =
                {
                    Id = Id,
                    Subject = Subject,
                    Location = UniversalMigrator.Storage.AddressPacketLocation.Other,
                    AttentionTo = Input.InCareOf,
                    City = Input.City,
                    Region = Input.Region,
                    PostalCode = Input.PostalCode,
                    Country = Input.Country,
                    Parent = UniversalMigrator.Storage.PolymorphicIds.From(ContactId, ParentTable),
                }
            }.WithStreets(Streets).Create();

            yield return Value;
        }
    }
}
