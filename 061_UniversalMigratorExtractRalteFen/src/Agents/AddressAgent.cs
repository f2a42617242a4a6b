/*
 * Turns each legacy Address row into a typed contact-address packet for the migration database.
 * The row's AddressType picks a target table, plus a location, phone kind, social platform and
 * display order. Only the branch for that table runs, and only if its include switch is enabled.
 * Every packet gets the converted address id, the owning contact as its parent, and the updating
 * user resolved from a user-name cache. The packet is then yielded through WithMeta and
 * CreateIfValid.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RalteFen.Agents
{
    /// <summary>
    /// Agent for the Address input type that can emit packets into four target tables, so its
    /// output is yielded as plain Object values.
    /// </summary>
    internal class AddressAgent : Agent<Address, Include_Any>
    {
        /// <summary>
        /// These four include switches each guard one output table, so disabling one drops that
        /// kind of address while the other kinds still migrate.
        /// </summary>
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
        public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
        public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }
        /// <summary>
        /// Maps the legacy UpdatedByUserName text to a target user id when each packet's Updated.By
        /// is filled in.
        /// </summary>
        public required UserCache_ByUserName UserCache { protected get; init; }

        /// <summary>
        /// Yields nothing when the selected table's include switch is disabled; otherwise yields
        /// the one packet built in the matching branch.
        /// </summary>
        protected override async IAsyncEnumerable<Object> ConvertItemAsync(Address Input, QueryExtractorInputContext InputContext)
        {
            // Both the address and its contact get converted ids, so packets point at the migrated
            // contact rather than the legacy key.
            string Id = GetAddressId(Input.Id);
            string ContactTableKind = MigrationDbContextTables.ContactPacket;
            string ContactId = GetContactId(Input.ContactId);

            (string Table, AddressPacketLocation Location, PhoneAddressPacketKind Kind, string Platform, int DisplayOrder) = Input.AddressType switch
            {
                AddressType.BusinessPhone => (MigrationDbContextTables.PhoneAddressPacket, AddressPacketLocation.Business, PhoneAddressPacketKind.Voice, SocialAddressPacketPlatforms.Unknown, 1),
                AddressType.HomePhone => (MigrationDbContextTables.PhoneAddressPacket, AddressPacketLocation.Home, PhoneAddressPacketKind.Voice, SocialAddressPacketPlatforms.Unknown, 1),
                AddressType.Mobile => (MigrationDbContextTables.PhoneAddressPacket, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Voice, SocialAddressPacketPlatforms.Unknown, 1),
                AddressType.Fax => (MigrationDbContextTables.PhoneAddressPacket, AddressPacketLocation.Business, PhoneAddressPacketKind.Fax, SocialAddressPacketPlatforms.Unknown, 1),
                AddressType.Pager => (MigrationDbContextTables.PhoneAddressPacket, AddressPacketLocation.Business, PhoneAddressPacketKind.Pager, SocialAddressPacketPlatforms.Unknown, 1),
                AddressType.OtherPhone => (MigrationDbContextTables.PhoneAddressPacket, AddressPacketLocation.Unspecified, PhoneAddressPacketKind.Voice, SocialAddressPacketPlatforms.Unknown, 1),

                AddressType.Email => (MigrationDbContextTables.EmailAddressPacket, AddressPacketLocation.Unspecified, PhoneAddressPacketKind.Unspecified, SocialAddressPacketPlatforms.Unknown, 1),
                AddressType.Email2 => (MigrationDbContextTables.EmailAddressPacket, AddressPacketLocation.Unspecified, PhoneAddressPacketKind.Unspecified, SocialAddressPacketPlatforms.Unknown, 2),

                AddressType.WebAddress => (MigrationDbContextTables.WebAddressPacket, AddressPacketLocation.Unspecified, PhoneAddressPacketKind.Unspecified, SocialAddressPacketPlatforms.Unknown, 1),

                AddressType.IMAddress => (MigrationDbContextTables.SocialAddressPacket, AddressPacketLocation.Unspecified, PhoneAddressPacketKind.Unspecified, SocialAddressPacketPlatforms.InstantMessage, 1),
                AddressType.X => (MigrationDbContextTables.SocialAddressPacket, AddressPacketLocation.Unspecified, PhoneAddressPacketKind.Unspecified, SocialAddressPacketPlatforms.X, 1),

                _ => (MigrationDbContextTables.EmailAddressPacket, AddressPacketLocation.Unspecified, PhoneAddressPacketKind.Unspecified, SocialAddressPacketPlatforms.Unknown, 1)
            };


            // Table is the only selector for the branches below. Address types the switch doesn't
            // list fall to the discard arm and migrate as email with display order 1. Fax and
            // Pager map to business-located phones of their own kind, while OtherPhone gets an
            // unspecified location.
            if (Include_ContactPhoneNumber.IsEnabled() && Table == MigrationDbContextTables.PhoneAddressPacket)
            {
                Frame<PhoneAddressPacket> Item = new();
                Item.Original.Id = Id;
                // Kind is only read for phone packets; the other tables receive
                // PhoneAddressPacketKind.Unspecified from the switch and ignore it.
                Item.Original.Kind = Kind;
                Item.Original.DisplayOrder = DisplayOrder;
                Item.Original.Location = Location;
                Item.Original.PhoneNumber = Input.Value;
                // The parent is built from the contact id together with the ContactPacket table
                // kind, which ties the packet to its contact row.
                Item.Original.Parent = PolymorphicIds.From(ContactId, ContactTableKind);
                Item.Original.Updated.By = PolymorphicIds.FromUser(GetUserId_ByUserName(UserCache, Input.UpdatedByUserName));

                yield return Item.WithMeta(Input, TargetTimeZone).CreateIfValid();
            }
            if (Include_ContactEmailAddress.IsEnabled() && Table == MigrationDbContextTables.EmailAddressPacket)
            {
                Frame<EmailAddressPacket> Item = new();
                Item.Original.Id = Id;
                // DisplayOrder keeps the two legacy email slots apart: Email becomes 1 and Email2
                // becomes 2. All other types use 1.
                Item.Original.DisplayOrder = DisplayOrder;
                Item.Original.Location = Location;
                Item.Original.Value = Input.Value;
                Item.Original.Parent = PolymorphicIds.From(ContactId, ContactTableKind);
                Item.Original.Updated.By = PolymorphicIds.FromUser(GetUserId_ByUserName(UserCache, Input.UpdatedByUserName));

                yield return Item.WithMeta(Input, TargetTimeZone).CreateIfValid();
            }
            if (Include_ContactWebAddress.IsEnabled() && Table == MigrationDbContextTables.WebAddressPacket)
            {
                Frame<WebAddressPacket> Item = new();
                Item.Original.Id = Id;
                Item.Original.DisplayOrder = DisplayOrder;
                Item.Original.Location = Location;
                // Web addresses carry the raw Input.Value unchanged, the same as email values and
                // phone numbers.
                Item.Original.Value = Input.Value;
                Item.Original.Parent = PolymorphicIds.From(ContactId, ContactTableKind);
                Item.Original.Updated.By = PolymorphicIds.FromUser(GetUserId_ByUserName(UserCache, Input.UpdatedByUserName));

                yield return Item.WithMeta(Input, TargetTimeZone).CreateIfValid();
            }
            if (Include_ContactSocialAddress.IsEnabled() && Table == MigrationDbContextTables.SocialAddressPacket)
            {
                Frame<SocialAddressPacket> Item = new();
                Item.Original.Id = Id;
                Item.Original.DisplayOrder = DisplayOrder;
                Item.Original.Location = Location;
                Item.Original.Alias = Input.Value;
                // Platform is only used here. IMAddress maps to InstantMessage and X maps to X,
                // while the other types carry Unknown, which is never written.
                Item.Original.Platform = Platform;
                Item.Original.Parent = PolymorphicIds.From(ContactId, ContactTableKind);
                Item.Original.Updated.By = PolymorphicIds.FromUser(GetUserId_ByUserName(UserCache, Input.UpdatedByUserName));

                yield return Item.WithMeta(Input, TargetTimeZone).CreateIfValid();
            }
        }
    }
}
