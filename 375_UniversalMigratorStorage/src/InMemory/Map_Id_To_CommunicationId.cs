/*
 * Maps the ids of any packet type derived from CommunicationParticipatingPacket to the
 * Communication id in its Final payload, so one generic class serves every participant kind;
 * entries pass through from MapCacheHelper unchanged.
 */
using Framework.EntityFramework.Extensions;
using Framework.Logging;
using PeldeNix;
using Z.EntityFramework.Extensions;

namespace UniversalMigrator.Storage.InMemory
{
    public class Map_Id_To_CommunicationId<TPacket> : MapCache<string?, string?>
        where TPacket : CommunicationParticipatingPacket, new()
    {
        protected override async IAsyncEnumerable<MapCacheEntry<string?, string?>> GetValuesAsync()
        {
            await foreach (var x in new MapCacheHelper<TPacket, string?, string?, string?, string?>
            {
                DbContextFactory = DbContextFactory,
                GetRawKey = x => x.Id,
                GetRawValue = x => x.Final.Communication.Id
            }.GetValuesAsync())
            {
                yield return x;
            }
        }
    }
}
