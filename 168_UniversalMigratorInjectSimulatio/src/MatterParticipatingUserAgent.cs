/*
 * Simulates injecting matter participants who are users. The filter narrows the base plan to rows
 * whose participant type equals the user packet's table name. Each remaining item has its
 * participant id looked up in Users and its matter id in Matters, then is accepted. Both maps are
 * required init-only properties, so they must be supplied when the agent is built.
 */
using UniversalMigrator.Storage;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents
{
    internal class MatterParticipatingUserAgent: Agent<MatterParticipatingEntityPacket, Include_MatterParticipatingUser>
    {        
        /// <summary>
        /// Maps of earlier results keyed by packet id, read only by this agent and its subclasses.
        /// </summary>
        public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
        public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }

        protected override IQueryable<Frame<MatterParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<MatterParticipatingEntityPacket>> DbSet)
        {
            var Table = MigrationDbContextTables.GetTableNameForPacket<UserPacket>();

            // Only user participants reach this agent; contact participants are MatterParticipatingContactAgent's.
            return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Participant.Type == Table);
        }

        protected override Task<string> InjectItemAsync(Frame<MatterParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            // Both lookups run before Accept, so an exception from either leaves the item
            // unaccepted. Nothing is written here beyond the lookups.
            var testToGet = StorageAccess.GetOrThrow(Input, Users, x => x.Final.Participant.Id);
            var testToGet2 = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Matter.Id);
            return Task.FromResult(Accept(Input));
        }
    }
}
