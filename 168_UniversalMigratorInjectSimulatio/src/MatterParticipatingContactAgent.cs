/*
 * Checks matter-participant links whose participant is a contact: the plan filter keeps frames
 * whose participant type equals the contact table name, and each kept item has its contact and
 * matter ids looked up before being accepted.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class MatterParticipatingContactAgent : Agent<MatterParticipatingEntityPacket, Include_MatterParticipatingContact>
{
    public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
    
    protected override IQueryable<Frame<MatterParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<MatterParticipatingEntityPacket>> DbSet)
    {
        var Table = MigrationDbContextTables.GetTableNameForPacket<ContactPacket>();
        
        // Base filtering runs first, then this narrows rows to participants stored in the contact
        // table.
        return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Participant.Type == Table);
    }

    protected override Task<string> InjectItemAsync(Frame<MatterParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        // Lookup results are discarded; the calls serve only to resolve both ids, participant
        // before matter.
        StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Participant.Id);
        StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Matter.Id);

        // Nothing is awaited, so the accepted result is wrapped in an already completed task.
        return Task.FromResult(Accept(Input));
    }
}
