/*
 * Maps each polymorphic packet's Id to its final parent's Id. Only frames whose parent type
 * matches TParentPacket's table are kept.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Framework.Storage;
using UniversalMigrator.Data;

namespace UniversalMigrator.Storage.InMemory;

public class Map_Id_To_PolymorphicParentId<TPacket, TParentPacket>
    : MapCache<string, string>
where TPacket : PolymorphicPacket
, new ()
where TParentPacket : Packet
, new ()
{
    protected override IAsyncEnumerable<MapCacheEntry<string, string>> GetValuesAsync()
    {
        // The table name is looked up once per load. The query filter then compares it with
        // Final.Parent.Type, which drops parents stored in other tables.
        var ParentType = MigrationDbContextTables.GetTableNameForPacket<TParentPacket>();

        return new MapCacheHelper<TPacket, string, string, string, string> {
            DbContextFactory = DbContextFactory,
            GetRawKey = x => x.Id,
            GetRawValue = x => x.Final.Parent.Id,
            QueryFilter
                = x => x
                    .Where(
                        x => x.Final.Parent.Type == ParentType),
        }.GetValuesAsync();
    }
}
