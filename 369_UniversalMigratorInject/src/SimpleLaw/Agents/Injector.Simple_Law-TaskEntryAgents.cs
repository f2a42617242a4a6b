/*
 * Sends each task-entry assignment to the SimpleLaw API as an event attendee that links a task to
 * either a contact or a user. The filter step keeps only the frames whose assignee type has its
 * include option enabled. The inject step then reads the ids already stored for the task entry and
 * the assignee from the id maps through GetOrThrow. A frame with no stored result id is inserted,
 * and one with an id is updated under that id.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Extensions;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Connectivity.SimpleLaw.OpenApi;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Storage.SimpleLaw;

namespace UniversalMigrator.Inject.SimpleLaw.Agents
{
    internal class TaskEntryAssignedToEntityAgent : Agent<
        TaskEntryAssignedToEntityPacket,
        Include_Any,
        object?>
    {
        public required Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { protected get; init; }
        public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

        public required Map_Id_To_Result<TaskEntryPacket, string> TaskEntries { protected get; init; }
        public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
        public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }



        protected override IQueryable<Frame<TaskEntryAssignedToEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TaskEntryAssignedToEntityPacket>> DbSet)
        {
            // Holds one table name per enabled include, and WhereIsNotBlank drops the nulls left
            // by disabled ones. For example, if only contacts are enabled the list is just
            // [ContactPacket]; if neither is enabled it is empty and the filter lets no frame
            // through.
            var Types = new string?[]
            {
                Include_TaskEntryAssignedToContact.IsEnabled() ? MigrationDbContextTables.ContactPacket : null,
                Include_TaskEntryAssignedToUser.IsEnabled() ? MigrationDbContextTables.UserPacket : null
            }.WhereIsNotBlank().ToList();

            return base.ActionPlanBuilder_ApplyFilter(DbSet)
               .Where(x => Types.Contains(x.Final.AssignedTo.Type)) // grab only the one included in the argument.
               ;
        }



        protected override async Task<object?> InjectItemAsync(Frame<TaskEntryAssignedToEntityPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
        {
            object? ret = null;
            var Values = new EventAttendeeRequestJson();
            // The parent id is resolved before the assignee branch, so a missing task-entry
            // mapping fails the item whatever its assignee type is.
            string? ParentId = StorageAccess.GetOrThrow(Input, TaskEntries, x => x.Final.TaskEntry.Id);
            string? ParentType = Agent_Constants.SimpleLaw.TaskParent;
            string? AttendeeId;
            // The assignee type picks which id map resolves AssignedTo.Id. If the type matches
            // neither table, Values keeps its defaults and is still sent.
            if (Input.Final.AssignedTo.Type == MigrationDbContextTables.ContactPacket)
            {
                AttendeeId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.AssignedTo.Id);
                Values = Values with
                {
                    ParentId = ParentId,
                    ParentType = ParentType,
                    AttendeeId = AttendeeId
                };
            }
            else if (Input.Final.AssignedTo.Type == MigrationDbContextTables.UserPacket)
            {
                AttendeeId = StorageAccess.GetOrThrow(Input, Users, x => x.Final.AssignedTo.Id);
                Values = Values with
                {
                    ParentId = ParentId,
                    ParentType = ParentType,
                    AttendeeId = AttendeeId
                };
            }
            DataRequestJson Data = Values.AsDataReqest();
            // A blank result id means this assignment has not been created yet. Otherwise the
            // stored id is the target of the update.
            if (Input.Result.Id.IsBlank())
            {
                ret = await ApiClient.EventAttendee.InsertAsync(Data);
            }
            else if (ret == null)
            {
                ret = await ApiClient.EventAttendee.UpdateAsync(Input.Result.Id, Data);
            }
            return ret;
        }

    }
}
