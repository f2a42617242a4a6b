/*
 * Turns one legacy entity-participation record into zero, one or two relationship packets.
 * GetEntityTypeAndId resolves each end to a target table name and a migrated id. A contact-parent
 * and matter-child pair is swapped so the matter becomes the parent. The include filters on the
 * parent type then decide whether a contact-related packet, a matter-participation packet, or both
 * are yielded. Both packets carry the same migrated id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.ValmeRa;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

internal class EntityParticipatingEntityAgent : Agent<EntityParticipatingEntity, Include_Any>
{
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
    public required Include_ContactRelatedUser Include_ContactRelatedUser { protected get; init; }
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    /// <summary>
    /// The three reference-code caches resolve the matter, vendor and timekeeper ends in
    /// GetEntityTypeAndId; contact ends are resolved without a cache.
    /// </summary>
    public required ClientMatterCache_ByReferenceCode Matters { protected get; init; }
    public required VendorCache_ByReferenceCode Vendors { protected get; init; }
    public required TimeKeeperCache_ByReferenceCode TimeKeepers { protected get; init; }

    /// <summary>
    /// Maps one end of a relationship to its target table and migrated id. Contacts and vendors
    /// both land in the contact table, so a vendor end later counts as a contact. Unknown or
    /// unlisted types fall into the unmapped-entity table with the raw legacy id kept unchanged.
    /// </summary>
    private (string Type, string Id) GetEntityTypeAndId(EntityType Type, string Id)
    {
        string TypeCache = Type switch
                           {
                               EntityType.TimeKeeper => MigrationDbContextTables.UserPacket,
                               EntityType.Contact   => MigrationDbContextTables.ContactPacket,
                               EntityType.Vender    => MigrationDbContextTables.ContactPacket,
                               EntityType.Matter    => MigrationDbContextTables.MatterPacket,
                               EntityType.Unknown   => MigrationDbContextTables.UnmappedEntityPacket,
                               _                    => MigrationDbContextTables.UnmappedEntityPacket
                           };

        // Both switches must share the same cases so the table name and the id always describe the
        // same kind of entity.
        string IdCache = Type switch
                         {
                             EntityType.TimeKeeper => GetTimeKeeperId(TimeKeepers, Id),
                             EntityType.Contact    => GetContactId(Id),
                             EntityType.Vender     => GetVendorId(Vendors, Id),
                             EntityType.Matter     => GetMatterIdByReferenceCode(Matters, Id),
                             EntityType.Unknown    => Id,
                             _                     => Id
                         };

        return (TypeCache, IdCache);
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(EntityParticipatingEntity        Input,
                                                                       QueryExtractorInputContext InputContext)
    {
        string Id = GetEntityParticipatingEntityId(Input.Id);
        (string ParentType, string Parent) = GetEntityTypeAndId(Input.ParentEntityType, Input.ParentId);
        (string ChildType, string Child) = GetEntityTypeAndId(Input.ChildEntityType, Input.ChildId);
        // The swap puts the matter on the parent side, which the matter-participation check below
        // expects, because it stores Parent as the matter id. For example, parent contact C1 and
        // child matter M1 become parent M1 (matter table) and child C1 (contact table).
        if (ParentType == MigrationDbContextTables.ContactPacket &&
            ChildType == MigrationDbContextTables.MatterPacket)
            (ParentType, Parent, ChildType, Child) = (ChildType, Child, ParentType, Parent);

        // This check does not return early, so a record accepted here can still produce the matter
        // packet below under the same id.
        if (Include_ContactRelatedContact.Includes_Parent(ParentType) ||
            Include_ContactRelatedUser.Includes_Parent(ParentType))
            yield return new Frame <ContactRelatedEntityPacket>
                         {
                             Original =
                             {
                                 Id     = Id,
                                 Parent =
                                 {
                                     Type = ParentType,
                                     Id   = Parent
                                 },
                                 Child =
                                 {
                                     Type = ChildType,
                                     Id   = Child
                                 }
                             }
                         }.Create();

        // Because && binds tighter than ||, each include is paired only with its own child table.
        // A contact child is paired with the contact include and a user child with the user
        // include.
        if (Include_MatterParticipatingContact.Includes_Parent(ParentType) && ChildType == MigrationDbContextTables.ContactPacket ||
            Include_MatterParticipatingUser.Includes_Parent(ParentType)    && ChildType == MigrationDbContextTables.UserPacket)
            yield return new Frame <MatterParticipatingEntityPacket>
                         {
                             Original =
                             {
                                 Id          = Id,
                                 Matter      = { Id = Parent },
                                 Participant =
                                 {
                                     Type = ChildType,
                                     Id   = Child
                                 }
                             }
                         }.Create();
    }
}
