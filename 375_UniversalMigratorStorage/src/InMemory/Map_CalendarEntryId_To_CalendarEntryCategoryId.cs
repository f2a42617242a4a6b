using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Storage.InMemory;

/// <summary>
/// Provides a <see langword="class" /> implementing a <see cref="MapCache{TKey, TValue}"/> implementation
/// that relies upon the database to be complete, in order to determine the set of calendar entries that are known
/// to be available in storage memory. The map maps from calendar entry ID to calendar entry category ID. The ID
/// itself is the particular (undefined, database-dependent) primary key value of each row in the table that was
/// used to store the calendar entry category participating entity packets.
/// </summary>
public class Map_CalendarEntryId_To_CalendarEntryCategoryId : MapCache<string, string>
{
    /// <inheritdoc />
    protected override IAsyncEnumerable<MapCacheEntry<string, string>> GetValuesAsync()
        => new MapCacheHelper<CalendarEntryCategoryParticipatingEntityPacket, string, string, string, string>
        {
            DbContextFactory = DbContextFactory,
            GetRawKey = x => x.Final.Participant.Id,
            GetRawValue = x => x.Final.CalendarEntryCategory.Id,
            QueryFilter = x => x.Where(x => x.Final.Participant.Type == MigrationDbContextTables.CalendarEntryPacket),
        }
        .GetValuesAsync();
}
