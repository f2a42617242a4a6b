/*
 * Checks tag links whose related entity is a contact: the plan filter keeps frames whose related
 * type equals the contact table name, and each kept item has its contact and tag ids looked up
 * before being accepted.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class TagRelatedContactAgent : Agent<TagRelatedEntityPacket, Include_TagRelatedContact>
{
    public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }
    public required Map_Id_To_Result<TagPacket, string> Tags { protected get; init; }
    
    protected override IQueryable<Frame<TagRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<TagRelatedEntityPacket>> DbSet)
    {
        var Table = MigrationDbContextTables.GetTableNameForPacket<ContactPacket>();
        
        // Base filtering applies first, then this narrows rows to links pointing into the contact
        // table.
        return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.RelatedTo.Type == Table);
    }

    protected override Task<string> InjectItemAsync(Frame<TagRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        // Returned values are ignored; the related contact id is resolved before the tag id.
        StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.RelatedTo.Id);
        StorageAccess.GetOrThrow(Input, Tags, x => x.Final.Tag.Id);

        // The accepted result is returned in a completed task, with no asynchronous work.
        return Task.FromResult(Accept(Input));
    }
}
