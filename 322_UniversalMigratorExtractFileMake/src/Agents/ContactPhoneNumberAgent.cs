/*
 * Converts each extracted contact phone-number row into a phone-address packet attached to its
 * parent contact. This happens only when the Include_ContactPhoneNumber flag is enabled.
 * ConvertItemAsync resolves the parent id through ContactIdResolver up front. It then yields a
 * packet promise whose callback copies the row's fields and looks up the dialling prefix in the
 * shared CountryCache.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.FileMakerPro.Agents
{
    using global::UniversalMigrator.Extract.FileMakerPro.Legacy;
    using global::UniversalMigrator.Agents;
    using global::UniversalMigrator.Storage;

    internal class ContactPhoneNumberAgent : Agent<ContactPhoneNumber, Include_Any>
    {
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

        public required ContactToEntityIdConverter ContactIdResolver { protected get; init; }

        public required CountryCache CountryCache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactPhoneNumber Input, QueryExtractorInputContext InputContext)
        {
            // A missing row id becomes the empty string, so the packet promise always receives a
            // non-null key.
            string Id = Input.Id ?? string.Empty;
            string? ParentId = ContactIdResolver.ResolveId(Input.ParentContactId);
            string? ParentType = MigrationDbContextTables.ContactPacket;

            if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
                yield return PhoneAddressPacket.Promise(Id, async (PhoneAddressPacket Base, AmendmentContext _) =>
                    {
                        // Every phone row is stored with Kind Mobile, whatever its Type holds;
                        // Type only feeds Subject and Location.
                        Base.Kind = PhoneAddressPacketKind.Mobile;
                        Base.DisplayOrder = Input.DisplayOrder;
                        Base.Subject = Input.Type;
                        Base.Location = AddressPacketLocations.Parse(Input.Type);
                        // The country cache is awaited inside the callback. An unknown
                        // CountryCodeId or a null Phone_Prefix leaves CountryCode as the empty
                        // string rather than null.
                        Base.CountryCode = (await CountryCache).ById.TryGetValue(Input.CountryCodeId, null)?.Phone_Prefix ?? string.Empty;
                        Base.PhoneNumber = Input.Value;
                        Base.Parent = PolymorphicIds.From(ParentId, ParentType);
                        return this.WithMeta(Base, Input);
                    });
        }
    }
}
