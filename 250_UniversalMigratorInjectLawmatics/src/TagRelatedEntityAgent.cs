/*
 * Attaches already-migrated tags to the contacts and matters they belong to. The action-plan
 * filter keeps only links whose parent type is enabled. Each remaining link then looks up the
 * tag's result and the parent's result in maps filled by earlier agents, and makes one attach
 * call.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

internal class TagRelatedEntityAgent : Agent<TagRelatedEntityPacket, Include_Any, JsonBase>
{
    public required Include_TagRelatedContact Include_TagRelatedContact { protected get; init; }
    public required Include_TagRelatedMatter Include_TagRelatedMatter { protected get; init; }
    public required Map_Id_To_Result<TagPacket, string> Tags { protected get; init; }
    public required Map_Id_To_Result<ContactPacket, PolymorphicResult> Contacts { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }

    protected override IQueryable<Frame<TagRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TagRelatedEntityPacket>> DbSet)
    {
        // Each disabled include leaves a default entry that WhereIsNotBlank drops. With both
        // disabled, the list is empty and no link passes the filter.
        var ParentType = new string?[]{ Include_TagRelatedContact.IsEnabled(false) ? MigrationDbContextTables.ContactPacket : default,
                                                Include_TagRelatedMatter.IsEnabled(false) ? MigrationDbContextTables.MatterPacket : default}
                                                .WhereIsNotBlank().ToList();

        return (from x in base.ActionPlanBuilder_ApplyFilter(DbSet)
                where ParentType.Contains(x.Final.RelatedTo.Type)
                select x);
    }

    protected override async Task<JsonBase?> InjectItemAsync(Frame<TagRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        // This throws when the tag has no stored result. The value is the id the tag agent
        // returned, which is the tag's name.
        var TagGroupId = StorageAccess.GetOrThrow(Input, Tags, x => x.Final.Tag.Id, x => x.Final.Tag.Id);
        // These defaults survive only for a parent type matching neither branch, which the filter
        // excludes.
        var (RelatedId, RelatedType) = (string.Empty, JsonType.Unknown);

        // Contact results are polymorphic, so the helper supplies both the id and the JSON type.
        // Matters are always sent as JsonType.Matter.
        if (Input.Final.RelatedTo.Type == MigrationDbContextTables.ContactPacket)
        {
            (RelatedId, RelatedType) = AgentHelpers.GetContactJsonType(StorageAccess, Input, x => x.Final.RelatedTo.Id, x => x.Final.RelatedTo.Id, Contacts);
        }
        else if (Input.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket)
        {
            (RelatedId, RelatedType) = (StorageAccess.GetOrThrow(Input, Matters, x => x.Final.RelatedTo.Id, x => x.Final.RelatedTo.Id), JsonType.Matter);
        }

        await AgentContext.ApiClient.Tag.AttachAsync(RelatedId, RelatedType, TagGroupId);

        return new() { Id = TagGroupId ?? string.Empty };
    }
}
