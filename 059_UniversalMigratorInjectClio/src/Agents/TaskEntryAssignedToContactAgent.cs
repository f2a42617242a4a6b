/*
 * Assigns migrated task entries to contacts in Clio. The query filter keeps only frames whose
 * final assignment points at the contact type. For each remaining frame, the task and contact ids
 * are looked up in maps of earlier migration results. The task is then updated with that contact
 * as its assignee, and the contact id becomes the item's result.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class TaskEntryAssignedToContactAgent : Agent<TaskEntryAssignedToEntityPacket, object, Include_TaskEntryAssignedToContact>
{
    public required Map_Id_To_Result<TaskEntryPacket, long> Tasks { protected get; init; }
    public required Map_Id_To_Result<ContactPacket, long> Contacts { protected get; init; }

    protected override IQueryable<Frame<TaskEntryAssignedToEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TaskEntryAssignedToEntityPacket>> DbSet)
    {
        var dbSet = base.ActionPlanBuilder_ApplyFilter(DbSet);

        // The predicate x.Final.AssignedTo.Type == MigrationDbContextTables.ContactPacket is built
        // by hand as an expression tree, and it is added on top of the base filter. The right side
        // reads a static property, which is why a null instance is passed.
        var x = Expression.Parameter(typeof(Frame<TaskEntryAssignedToEntityPacket>), "x");
        
        return dbSet.Where(Expression.Lambda<Func<Frame<TaskEntryAssignedToEntityPacket>, bool>>(
            Expression.Equal(
                Expression.Property(
                    Expression.Property(
                        Expression.Property(
                            x, 
                            nameof(Frame<>.Final)),
                        nameof(TaskEntryAssignedToEntityPacket.AssignedTo)),
                    nameof(PolymorphicId.Type)), 
                Expression.Property(
                    null, 
                    (typeof(MigrationDbContextTables).GetProperty(nameof(MigrationDbContextTables.ContactPacket)))!)
            ), [x]));
    }

    protected override async Task<object> InjectItemAsync(Frame<TaskEntryAssignedToEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        // Tasks and Contacts turn the frame's source ids into the long ids of records already
        // migrated.
        var taskId = StorageAccess.GetOrThrow(Input, Tasks, x => x.Final.TaskEntry.Id, x => x.Final.TaskEntry.Id);
        
        var assigneeId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.AssignedTo.Id, x => x.Final.AssignedTo.Id);
        
        var request = new TaskRequest
        {
            Assignee_Type = CYNOVIA.Clio.Entities.Json.ContactOrUserType.Contact,
            Assignee_Id = assigneeId,
        };
        
        // The client is chosen for this input; if none is available, the item fails with
        // NoValidApiClientException.
        var client = ApiClients.BestOrAny([Input]);
        
        if (client is null) throw new NoValidApiClientException();
        
        // The response data is discarded; awaiting it only lets a failed update surface as an
        // exception.
        _ = await client.WithoutCaching.Tasks.UpdateItem.WithId(taskId).ByData(request).AsDataOrExceptionAsync().DefaultAwait();

        return assigneeId;
    }
}
