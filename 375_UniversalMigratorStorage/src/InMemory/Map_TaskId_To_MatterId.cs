/*
 * Maps task entry ids to matter ids from task-entry-related-entity rows, with TaskEntry.Id as the
 * key and RelatedTo.Id as the value.
 */
using Framework.Storage;
using System.Linq.Expressions;
using Z.EntityFramework.Extensions;

namespace UniversalMigrator.Storage.InMemory;

public class Map_TaskId_To_MatterId : MapCache<string, string>
{
  protected override IAsyncEnumerable<MapCacheEntry<string, string>> GetValuesAsync()
  {
    var helper = new MapCacheHelper<TaskEntryRelatedEntityPacket, string, string, string, string>
    {
      DbContextFactory = DbContextFactory,

      GetRawKey = (x) => x.Final.TaskEntry.Id,
      GetRawValue = (x) => x.Final.RelatedTo.Id,

      QueryFilter = x => x
        .Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket),
    };

    // Only rows whose RelatedTo.Type equals MigrationDbContextTables.MatterPacket are kept,
    // instead of a nameof string as in the other maps.
    return helper.GetValuesAsync();
  }
}
