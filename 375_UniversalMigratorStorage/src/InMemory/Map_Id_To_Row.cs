/*
 * Maps each packet's string Id to the long Row that stores it in the migration database.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Storage.InMemory;

public class Map_Id_To_Row<TPacket>
    : MapCache<string, long>
where TPacket : Packet
, new ()
{
    /// <summary>
    /// The raw and cache types are both long, so the Row passes through unchanged, with no filter
    /// or validity check.
    /// </summary>
    protected override IAsyncEnumerable<MapCacheEntry<string, long>> GetValuesAsync()
        => new MapCacheHelper<
            /* packet type */
            TPacket,
            /* key type */
            string,
            /* value type */
            long,
            /* raw key type */
            string,
            /* raw value type */
            long > {
                DbContextFactory = DbContextFactory,
                GetRawKey = x => x.Id,
                GetRawValue = x => x.Row
            }.GetValuesAsync();
}
