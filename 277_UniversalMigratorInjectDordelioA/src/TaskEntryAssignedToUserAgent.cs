/*
 * Adds a task-to-user assignment to the target API. It turns the source task and user ids into the
 * ids produced by earlier injections, using the two maps, checks that the assignee is a user, and
 * then inserts an assignee record under that task. When no default client is available it does
 * nothing and returns null.
 */
using System;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Dordelio.Agents
{
    class TaskEntryAssignedToUserAgent : Agent<TaskEntryAssignedToEntityPacket, Include_TaskEntryAssignedToUser>
    {
        public required Map_Id_To_Result<TaskEntryPacket, string> TaskEntries { protected get; init; }
        public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }

        protected override async Task<dynamic> InjectItemAsync(
            Frame<TaskEntryAssignedToEntityPacket> Input,
            ConcurrentInjectorAgent9Context Context){

            dynamic ret = null;
            var ApiClient = (ApiClients as ApiClientInfoResults<UserJson,ApiClient>).DefaultClient;

            if(ApiClient!=null){
                

                // The task id comes from the TaskEntries map, keyed by the packet's TaskEntry.Id.
                string TaskId = StorageAccess.GetOrThrow(
                        Input, 
                        TaskEntries, 
                        x=>x.Final.TaskEntry.Id, 
                        x=>x.Final.TaskEntry.Id);


                // The assignee type must be UserPacket, because only then does the Users map below
                // hold its id.
                StorageAccess.AssertIfInvalid(
                    Input, 
                    x=>x.Final.AssignedTo.Type,
                    [MigrationDbContextTables.UserPacket]
                );
                string UserId = StorageAccess.GetOrThrow(
                        Input, 
                        Users, 
                        x=>x.Final.AssignedTo.Id, 
                        x=>x.Final.AssignedTo.Id);


                var cmd = new TaskAssigneeCommand().WithMeta(Input);

                // A with-expression copies the command carrying the meta and sets the mapped user
                // id on the copy.
                cmd = cmd with { UserAssigned = UserId };


                ret = await ApiClient.TaskAssignees(TaskId).InsertAsync(cmd);
                
            }
            return ret;

        }
    }
}
