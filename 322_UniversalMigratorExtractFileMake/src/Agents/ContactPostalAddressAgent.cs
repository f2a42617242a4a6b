/*
 * Turns each extracted contact postal-address row into a postal-address packet tied to its parent
 * contact when Include_ContactPostalAddress is enabled, and yields nothing otherwise. The packet
 * promise is wrapped by PostalAddressPackets.WithStreets together with the row's two street lines.
 * The promise callback copies the remaining fields and resolves the country through the shared
 * CountryCache.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.FileMakerPro.Agents
{
    using global::UniversalMigrator.Extract.FileMakerPro.Legacy;
    using global::UniversalMigrator.Agents;
    using global::UniversalMigrator.Storage;

    internal class ContactPostalAddressAgent : Agent<ContactPostalAddress, Include_Any>
    {
        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

        public required ContactToEntityIdConverter ContactIdResolver { protected get; init; }

        public required CountryCache CountryCache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactPostalAddress Input, QueryExtractorInputContext InputContext)
        {
            string Id = Input.Id ?? string.Empty;
            string? ParentId = ContactIdResolver.ResolveId(Input.ParentContactId);
            string? ParentType = MigrationDbContextTables.ContactPacket;

            // When the flag is off, the method finishes without yielding, so the row produces no
            // output at all.
            if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
                yield return PostalAddressPackets.WithStreets(PostalAddressPacket.Promise(Id, async (PostalAddressPacket Base, AmendmentContext _) =>
                    {
                        Base.DisplayOrder = Input.DisplayOrder;
                        Base.Subject = Input.Type;
                        // Subject keeps the raw Type text, while Location holds the value parsed
                        // from that same text.
                        Base.Location = AddressPacketLocations.Parse(Input.Type);
                        Base.City = Input.City;
                        Base.Region = Input.Region;
                        Base.PostalCode = Input.PostalCode;
                        // A CountryId absent from the cache, or a null Phone_Prefix on the entry
                        // found, yields the empty string for Country.
                        Base.Country = (await CountryCache).ById.TryGetValue(Input.CountryId, null)?.Phone_Prefix ?? string.Empty;
                        Base.Parent = PolymorphicIds.From(ParentId, ParentType);
                        return this.WithMeta(Base, Input);
                    }),
                [
                    Input.Street1,
                    Input.Street2
                ]);
        }
    }
}
