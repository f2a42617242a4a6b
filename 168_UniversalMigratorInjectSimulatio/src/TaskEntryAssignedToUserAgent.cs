/*
 * Handles task assignments made to users, the counterpart of the contact agent. A row passes the
 * filter only when its AssignedTo type equals the user packet's table name. Each item is accepted
 * after its task id is looked up in Tasks and its assignee id in Users.
 */
using UniversalMigrator.Storage;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents
{
    internal class TaskEntryAssignedToUserAgent : Agent<TaskEntryAssignedToEntityPacket, Include_TaskEntryAssignedToUser>
    {
        public required Map_Id_To_Result<TaskEntryPacket, string> Tasks { protected get; init; }
        public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }

        protected override IQueryable<Frame<TaskEntryAssignedToEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TaskEntryAssignedToEntityPacket>> DbSet)
        {
            var Table = MigrationDbContextTables.GetTableNameForPacket<UserPacket>();

            return base.ActionPlanBuilder_ApplyFilter(DbSet)
                .Where(x => x.Final.AssignedTo.Type == Table);
        }

        protected override Task<string> InjectItemAsync(Frame<TaskEntryAssignedToEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            // If the task lookup throws, the user lookup and Accept are both skipped, so the item
            // is not accepted.
            var testToGet = StorageAccess.GetOrThrow(Input, Tasks, x => x.Final.TaskEntry.Id);
            var testToGet2 = StorageAccess.GetOrThrow(Input, Users, x => x.Final.AssignedTo.Id);
            return Task.FromResult(Accept(Input));
        }
    }
}
