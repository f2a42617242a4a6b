/*
 * Maps task entry ids to the ids of the users they are assigned to, with TaskEntry.Id as the key
 * and AssignedTo.Id as the value.
 */
using Framework.Storage;
using System.Linq.Expressions;
using Z.EntityFramework.Extensions;

namespace UniversalMigrator.Storage.InMemory;

public class Map_TaskEntryId_To_AssignedToUserId : MapCache<string, string>
{
  protected override IAsyncEnumerable<MapCacheEntry<string, string>> GetValuesAsync()
  {
    var helper = new MapCacheHelper<TaskEntryAssignedToEntityPacket, string, string, string, string>
    {
      DbContextFactory = DbContextFactory,

      GetRawKey = (x) => x.Final.TaskEntry.Id,
      GetRawValue = (x) => x.Final.AssignedTo.Id,

      QueryFilter = x => x
        .Where(x => x.Final.AssignedTo.Type == nameof(UserPacket)),
    };

    // The filter drops assignments whose AssignedTo.Type is not "UserPacket", so the map holds
    // user ids only.
    return helper.GetValuesAsync();
  }
}
