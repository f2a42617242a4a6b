using System.Runtime.CompilerServices;
using Framework.Storage;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage.EntityFramework;

namespace UniversalMigrator.Storage.InMemory;

/// <summary>
/// In-memory cache that maps each TimeActivity's encoded packet ID to the encoded
/// packet ID of its activity tag.
/// </summary>
public class Map_TimeActivityId_To_ActivityTagId : MapCache<string, string>
{
    /// <summary>
    /// Here the child is RelatedTo and the tag is the value, the reverse of the calendar and
    /// communication maps.
    /// </summary>
    protected override IAsyncEnumerable<MapCacheEntry<string, string>> GetValuesAsync()
    {
        // Only TimeActivity rows pass; fee activity tags come from the same row type and are
        // filtered out.
        return new MapCacheHelper<ActivityTagRelatedEntityPacket, string, string, string, string>
        {
            DbContextFactory = DbContextFactory,
            // Key: Id of the time activity packet (the "child").
            GetRawKey = x => x.Final.RelatedTo.Id,
            // Value: Id of the activity tag packet (the "parent").
            GetRawValue = x => x.Final.ActivityTag.Id,
            QueryFilter = x => x.Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.TimeActivityPacket),
        }.GetValuesAsync();
    }
}
