/*
 * Checks tag links whose related entity is a matter: the plan filter keeps frames whose related
 * type equals the matter table name, and each kept item has its matter and tag ids looked up
 * before being accepted.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class TagRelatedMatterAgent : Agent<TagRelatedEntityPacket, Include_TagRelatedMatter>
{
    public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
    public required Map_Id_To_Result<TagPacket, string> Tags { protected get; init; }
    
    protected override IQueryable<Frame<TagRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<TagRelatedEntityPacket>> DbSet)
    {
        var Table = MigrationDbContextTables.GetTableNameForPacket<MatterPacket>();
        
        // Base filtering applies first, then this restricts rows to links pointing into the matter
        // table.
        return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.RelatedTo.Type == Table);
    }

    protected override Task<string> InjectItemAsync(Frame<TagRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        // Results are discarded; the matter id is resolved before the tag id.
        StorageAccess.GetOrThrow(Input, Matters, x => x.Final.RelatedTo.Id);
        StorageAccess.GetOrThrow(Input, Tags, x => x.Final.Tag.Id);

        // Accepted synchronously and returned as a completed task.
        return Task.FromResult(Accept(Input));
    }
}
