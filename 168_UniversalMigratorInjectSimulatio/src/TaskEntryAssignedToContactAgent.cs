/*
 * Simulates injecting task assignments made to contacts. The filter keeps only rows whose
 * AssignedTo type equals the contact packet's table name, which leaves user assignments out of
 * this agent's plan. Each kept item has its task id looked up in Tasks and its assignee id in
 * Contacts, and is then accepted without further work.
 */
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents
{
    internal class TaskEntryAssignedToContactAgent : Agent<TaskEntryAssignedToEntityPacket, Include_TaskEntryAssignedToContact>
    {
        public required Map_Id_To_Result<TaskEntryPacket, string> Tasks { protected get; init; }
        public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }

        protected override IQueryable<Frame<TaskEntryAssignedToEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TaskEntryAssignedToEntityPacket>> DbSet)
        {
            // The type field holds a table name, so it is compared against the name that the
            // packet type maps to.
            var Table = MigrationDbContextTables.GetTableNameForPacket<ContactPacket>();

            return base.ActionPlanBuilder_ApplyFilter(DbSet)
                .Where(x => x.Final.AssignedTo.Type == Table);
        }

        protected override Task<string> InjectItemAsync(Frame<TaskEntryAssignedToEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            var testToGet = StorageAccess.GetOrThrow(Input, Tasks, x => x.Final.TaskEntry.Id);
            var testToGet2 = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.AssignedTo.Id);
            return Task.FromResult(Accept(Input));
        }
    }
}
