/*
 * Fills a string-to-string cache from one activity packet type. Each frame's Id maps to the Id of
 * the AR invoice on its final packet.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Storage.InMemory;

public class Map_Id_To_InvoiceId<TPacket>
    : Map_Id_To_InvoiceId
where TPacket : ActivityPacket
, new ()
{
    /// <summary>
    /// No QueryFilter or IsRawValueValid is given, so no rows are filtered here.
    /// </summary>
    protected override IAsyncEnumerable<MapCacheEntry<string, string>> GetValuesAsync()
        => new MapCacheHelper<
            /* packet type */
            TPacket,
            /* key type */
            string,
            /* value type */
            string,
            /* raw key type */
            string,
            /* raw value type */
            string > {
                DbContextFactory = DbContextFactory,
                GetRawKey = x => x.Id,
                GetRawValue = x => x.Final.ArInvoice.Id
            }.GetValuesAsync();
}
