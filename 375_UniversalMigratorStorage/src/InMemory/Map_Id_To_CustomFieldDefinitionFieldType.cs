/*
 * Maps each CustomFieldDefinitionPacket's Id to the Kind in its Final payload; unlike the other id
 * maps here, the value is a field of the packet itself rather than the id of a referenced entity.
 */
using Framework;
using Framework.EntityFramework.Extensions;
using Framework.Logging;
using PeldeNix;
using Z.EntityFramework.Extensions;

namespace UniversalMigrator.Storage.InMemory
{
    public class Map_Id_To_CustomFieldDefinitionFieldType : MapCache<string?, string?>
    {
        protected override async IAsyncEnumerable<MapCacheEntry<string?, string?>> GetValuesAsync()
        {
            await foreach (var x in new MapCacheHelper<CustomFieldDefinitionPacket, string?, string?, string?, string?>
            {
                DbContextFactory = DbContextFactory,
                GetRawKey = x => x.Id,
                GetRawValue = x => x.Final.Kind
            }.GetValuesAsync())
            {
                yield return x;
            }
        }
    }
}
