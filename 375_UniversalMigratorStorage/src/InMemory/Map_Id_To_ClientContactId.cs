/*
 * Maps each MatterPacket's Id to the id of the client contact in its Final payload; MapCacheHelper
 * reads the entries through the inherited DbContextFactory, and each one is yielded as it arrives.
 */
using Framework;
using Framework.EntityFramework.Extensions;
using Framework.Logging;
using PeldeNix;
using Z.EntityFramework.Extensions;

namespace UniversalMigrator.Storage.InMemory
{
    public class Map_Id_To_ClientContactId : MapCache<string?, string?>
    {
        protected override async IAsyncEnumerable<MapCacheEntry<string?, string?>> GetValuesAsync()
        {
            await foreach (var x in new MapCacheHelper<MatterPacket, string?, string?, string?, string?>
            {
                DbContextFactory = DbContextFactory,
                GetRawKey = x => x.Id,
                GetRawValue = x => x.Final.ClientContact.Id
            }.GetValuesAsync())
            {
                yield return x;
            }
        }
    }
}
