/*
 * Maps packet ids to document file ids for any packet type implementing IHasDocumentFileId, taking
 * each value from Final.DocumentFile.Id.
 */
using Framework;
using Framework.EntityFramework.Extensions;
using Framework.Logging;
using PeldeNix;
using Z.EntityFramework.Extensions;

namespace UniversalMigrator.Storage.InMemory
{
    public class Map_Id_To_DocumentFileId<TPacket> : MapCache<string?, string?>
        where TPacket : Packet, IHasDocumentFileId, new()
    {
        protected override async IAsyncEnumerable<MapCacheEntry<string?, string?>> GetValuesAsync()
        {
            // The helper is created anew on each GetValuesAsync call and takes only the inherited
            // DbContextFactory from this instance.
            await foreach (var x in new MapCacheHelper<TPacket, string?, string?, string?, string?>
            {
                DbContextFactory = DbContextFactory,
                GetRawKey = x => x.Id,
                GetRawValue = x => x.Final.DocumentFile.Id
            }.GetValuesAsync())
            {
                yield return x;
            }
        }
    }
}
