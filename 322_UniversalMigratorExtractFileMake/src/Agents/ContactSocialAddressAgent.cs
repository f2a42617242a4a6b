/*
 * Maps each extracted contact social-address row to a social-address packet under its parent
 * contact, provided Include_ContactSocialAddress is enabled. Unlike the phone and postal agents,
 * it needs no country lookup. Its promise callback only copies the display order, alias and
 * platform and sets the parent reference.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.FileMakerPro.Agents
{
    using global::UniversalMigrator.Extract.FileMakerPro.Legacy;
    using global::UniversalMigrator.Agents;
    using global::UniversalMigrator.Storage;

    internal class ContactSocialAddressAgent : Agent<ContactSocialAddress, Include_Any>
    {
        public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }

        public required ContactToEntityIdConverter ContactIdResolver { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactSocialAddress Input, QueryExtractorInputContext InputContext)
        {
            string Id = Input.Id ?? string.Empty;
            // The resolved id is typed nullable and is handed unchanged to PolymorphicIds.From
            // together with the contact packet table name.
            string? ParentId = ContactIdResolver.ResolveId(Input.ParentContactId);
            string? ParentType = MigrationDbContextTables.ContactPacket;

            if (FlagOptions.IsEnabled(Include_ContactSocialAddress))
                yield return SocialAddressPacket.Promise(Id, async (SocialAddressPacket Base, AmendmentContext _) =>
                    {
                        Base.DisplayOrder = Input.DisplayOrder;
                        Base.Alias = Input.Value;
                        Base.Platform = Input.Platform;
                        Base.Parent = PolymorphicIds.From(ParentId, ParentType);
                        return this.WithMeta(Base, Input);
                    });
        }
    }
}
