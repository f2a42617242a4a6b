/*
 * Maps an AR invoice Id to the Id of the matter it relates to. Rows come from
 * ArInvoiceRelatedEntityPacket frames.
 */
using Framework.Storage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using UniversalMigrator.Data;

namespace UniversalMigrator.Storage.InMemory;

public class Map_InvoiceId_To_MatterId
    : MapCache<string, string>
{
    /// <summary>
    /// The key is taken from the final packet's ArInvoice rather than from the frame Id. The static
    /// filter keeps only rows whose RelatedTo.Type equals the matter packet table name, so links to
    /// other entity types never reach the cache. It captures no state, so the same filter applies
    /// on every load.
    /// </summary>
    protected override IAsyncEnumerable<MapCacheEntry<string, string>> GetValuesAsync()
        => new MapCacheHelper<
            /* packet type */
            ArInvoiceRelatedEntityPacket,
            /* key type */
            string,
            /* value type */
            string,
            /* raw key type */
            string,
            /* raw value type */
            string > {
                DbContextFactory = DbContextFactory,
                GetRawKey = x => x.Final.ArInvoice.Id,
                GetRawValue = x => x.Final.RelatedTo.Id,
                QueryFilter =
                    static x => x
                            .Where(
                                x => x.Final.RelatedTo.Type
                                        == MigrationDbContextTables.MatterPacket),
            }.GetValuesAsync();
}
