/*
 * Maps packet ids to contact ids for any packet type implementing IHasContactId, taking each value
 * from Final.Contact.Id; MapCacheHelper reads the records through the inherited DbContextFactory,
 * and each entry is re-yielded as it arrives.
 */
using Framework;
using Framework.EntityFramework.Extensions;
using Framework.Logging;
using PeldeNix;
using Z.EntityFramework.Extensions;

namespace UniversalMigrator.Storage.InMemory
{
    public class Map_Id_To_ContactId<TPacket> : MapCache<string?, string?>
        where TPacket : Packet, IHasContactId, new()
    {
        protected override async IAsyncEnumerable<MapCacheEntry<string?, string?>> GetValuesAsync()
        {
            await foreach (var x in new MapCacheHelper<TPacket, string?, string?, string?, string?>
            {
                DbContextFactory = DbContextFactory,
                GetRawKey = x => x.Id,
                GetRawValue = x => x.Final.Contact.Id
            }.GetValuesAsync())
            {
                yield return x;
            }
        }
    }
}
