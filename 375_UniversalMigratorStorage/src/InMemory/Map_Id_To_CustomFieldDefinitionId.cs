/*
 * Maps packet ids to custom field definition ids for any packet type implementing
 * IHasCustomFieldDefinitionId, reading each value from Final.CustomFieldDefinition.Id.
 */
using Framework;
using Framework.EntityFramework.Extensions;
using Framework.Logging;
using PeldeNix;
using Z.EntityFramework.Extensions;

namespace UniversalMigrator.Storage.InMemory
{
    public class Map_Id_To_CustomFieldDefinitionId<TPacket> : MapCache<string?, string?>
        where TPacket : Packet, IHasCustomFieldDefinitionId, new()
    {
        protected override async IAsyncEnumerable<MapCacheEntry<string?, string?>> GetValuesAsync()
        {
            await foreach (var x in new MapCacheHelper<TPacket, string?, string?, string?, string?>
            {
                DbContextFactory = DbContextFactory,
                GetRawKey = x => x.Id,
                GetRawValue = x => x.Final.CustomFieldDefinition.Id
            }.GetValuesAsync())
            {
                // Entries are re-yielded one at a time, so the consumer receives each one as the
                // helper produces it rather than after a full load.
                yield return x;
            }
        }
    }
}
