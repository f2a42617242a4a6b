/*
 * Maps each packet's Id to the Id of its migration Result, with the cache value typed as
 * TResultIdType.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Storage.InMemory;

public class Map_Id_To_Result<TPacket, TResultIdType>
    : Map_Id_To_Result<TResultIdType>
where TPacket : Packet
, new ()
{
    /// <summary>
    /// The raw value is read as a string, while the cache value is TResultIdType, so MapCacheHelper
    /// handles the conversion. Rows whose Result Id fails IsNotBlank are rejected by
    /// IsRawValueValid.
    /// </summary>
    protected override IAsyncEnumerable<MapCacheEntry<string, TResultIdType>> GetValuesAsync()
        => new MapCacheHelper<
            /* packet type */
            TPacket,
            /* key type */
            string,
            /* value type */
            TResultIdType,
            /* raw key type */
            string,
            /* raw value type */
            string > {
                DbContextFactory = DbContextFactory,
                GetRawKey = x => x.Id,
                GetRawValue = x => x.Result.Id,
                IsRawValueValid = x => x.IsNotBlank()
            }.GetValuesAsync();
}
