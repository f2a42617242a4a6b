/*
 * Maps each packet's Id to its Kind, for packet types that implement IKind<TType>.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Framework.Storage;
using UniversalMigrator.Data;
using System.Collections.Immutable;

namespace UniversalMigrator.Storage.InMemory;

public class Map_Id_To_Type<TPacket, TType>
    : MapCache<string, TType>
where TPacket : Packet, IKind<TType>
, new ()
{
    /// <summary>
    /// The Kind is read from the Final packet, and its raw type and cache type are both TType. No
    /// filter is set, so frames of every kind are included.
    /// </summary>
    protected override IAsyncEnumerable<MapCacheEntry<string, TType>> GetValuesAsync()
        => new MapCacheHelper<
            /* packet type */
            TPacket,
            /* key type */
            string,
            /* value type */
            TType,
            /* raw key type */
            string,
            /* raw value type */
            TType> {
                DbContextFactory = DbContextFactory,
                GetRawKey = x => x.Id,
                GetRawValue = x => x.Final.Kind
            }.GetValuesAsync();
}
