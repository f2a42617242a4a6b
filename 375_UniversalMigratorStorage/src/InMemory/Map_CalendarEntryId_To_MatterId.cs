using System.Runtime.CompilerServices;
using Framework.Storage;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage.EntityFramework;

namespace UniversalMigrator.Storage.InMemory;

/// <summary>
/// In-memory cache that maps each CalendarEntry's encoded packet ID to the encoded
/// packet ID of its parent matter (<see cref="CalendarEntryRelatedPacket.CalendarEntry"/>
/// → <see cref="CalendarEntryRelatedEntityPacket.RelatedTo"/> with the parent being a
/// <see cref="MatterPacket"/>).
/// </summary>
public class Map_CalendarEntryId_To_MatterId : MapCache<string, string>
{
    /// <summary>
    /// Rows whose RelatedTo is not a matter are dropped by the filter, so calendar entries linked
    /// only to other record types get no entry in this map.
    /// </summary>
    protected override IAsyncEnumerable<MapCacheEntry<string, string>> GetValuesAsync()
    {
        // Each relationship row becomes one pair; the Final version of the packet supplies both
        // IDs.
        return new MapCacheHelper<CalendarEntryRelatedEntityPacket, string, string, string, string>
        {
            DbContextFactory = DbContextFactory,
            // Key: Id of the calendar entry packet (the "child").
            GetRawKey = x => x.Final.CalendarEntry.Id,
            // Value: Id of the matter packet (the "parent").
            GetRawValue = x => x.Final.RelatedTo.Id,
            QueryFilter = x => x.Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket),
        }.GetValuesAsync();
    }
}
