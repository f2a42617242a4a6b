/*
 * Links injected tasks to contacts. For each related-entity frame that names a contact, it looks
 * up the injected task id and contact id, then updates that task with the contact id set as its
 * WhatId. The filter override keeps non-contact relations out of the plan.
 */
namespace UniversalMigrator.Inject.Seltalio.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

internal class TaskEntryRelatedContactAgent : Agent<TaskEntryRelatedEntityPacket, TaskJson, Include_TaskEntryRelatedContact>
{
  public required Map_Id_To_Result<TaskEntryPacket, string> TaskEntries { protected get; init; }
  public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }

  protected override async Task<TaskJson> InjectItemAsync(Frame<TaskEntryRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
  {
    var x = ((UserApiClientLookup<UserJson, ApiClient, string>)this.ApiClients).BestOrAny([Input]);
    if ( x != null )
    {
      // Both lookups use GetOrThrow on ids stored in the frame, so the task entry and the contact
      // must already have injected results.
      var activityId = this.StorageAccess.GetOrThrow(Input, this.TaskEntries, x => x.Final.TaskEntry.Id, x => x.Final.TaskEntry.Id);
      var whoId = this.StorageAccess.GetOrThrow(Input, this.Contacts, x => x.Final.RelatedTo.Id, x => x.Final.RelatedTo.Id);

      var command = new TaskCommand
      {
        WhatId = whoId,
      };

      var created = await x.Task!.UpdateFullAsync(activityId, command).DefaultAwait();
      return created;
    }
    return null!;
  }

  /// <summary>
  /// Limits frames to contact relations so the Contacts lookup in InjectItemAsync only receives
  /// contact ids.
  /// </summary>
  protected override IQueryable<Frame<TaskEntryRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TaskEntryRelatedEntityPacket>> DbSet)
  {
    return base.ActionPlanBuilder_ApplyFilter(DbSet)
      .Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.ContactPacket);
  }
}
