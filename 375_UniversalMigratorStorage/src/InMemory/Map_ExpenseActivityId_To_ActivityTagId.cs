/*
 * Maps expense activity ids to activity tag ids, read from ActivityTagRelatedEntityPacket link
 * records through MapCacheHelper.
 */
using Framework;
using Framework.EntityFramework.Extensions;
using Framework.Logging;
using PeldeNix;
using Z.EntityFramework.Extensions;

namespace UniversalMigrator.Storage.InMemory
{
    public class Map_ExpenseActivityId_To_ActivityTagId : MapCache<string?, string?>
    {
        protected override async IAsyncEnumerable<MapCacheEntry<string?, string?>> GetValuesAsync()
        {
            await foreach (var x in new MapCacheHelper<ActivityTagRelatedEntityPacket, string?, string?, string?, string?>
            {
                DbContextFactory = DbContextFactory,
                GetRawKey = x => x.Final.RelatedTo.Id,
                GetRawValue = x => x.Final.ActivityTag.Id,
                QueryFilter = q => q.Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.ExpenseActivityPacket)
            }.GetValuesAsync())
            {
                yield return x;
            }
        }
    }
}
