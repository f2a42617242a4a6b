/*
 * Caches in memory a map from each custom field category packet Id to a participant packet Id,
 * read from CustomFieldCategoryParticipatingEntityPacket rows through MapCacheHelper.
 */
using System.Runtime.CompilerServices;
using Framework.Storage;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage.EntityFramework;

namespace UniversalMigrator.Storage.InMemory;

public class Map_CustomFieldGroupId_To_CustomFieldDefinitionId : MapCache<string, string>
{
    protected override IAsyncEnumerable<MapCacheEntry<string, string>> GetValuesAsync()
    {
        // The filter keeps only rows whose participant is a custom field definition packet, so
        // rows with other participant types never reach the map.
        return new MapCacheHelper<CustomFieldCategoryParticipatingEntityPacket, string, string, string, string>
        {
            DbContextFactory = DbContextFactory,
            GetRawKey = x => x.Final.CustomFieldCategory.Id,
            GetRawValue = x => x.Final.Participant.Id,
            QueryFilter = x => x.Where(x => x.Final.Participant.Type == MigrationDbContextTables.CustomFieldDefinitionPacket),
        }.GetValuesAsync();
    }
}
