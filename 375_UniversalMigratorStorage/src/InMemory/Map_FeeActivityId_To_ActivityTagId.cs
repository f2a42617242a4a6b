using System.Runtime.CompilerServices;
using Framework.Storage;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage.EntityFramework;

namespace UniversalMigrator.Storage.InMemory;

/// <summary>
/// Maps a fee activity's packet ID to the packet ID of its activity tag.
/// </summary>
public class Map_FeeActivityId_To_ActivityTagId : MapCache<string, string>
{
    protected override IAsyncEnumerable<MapCacheEntry<string, string>> GetValuesAsync()
    {
        // This shares a row type with the time activity map, and only the FeeActivity filter tells
        // the two apart.
        return new MapCacheHelper<ActivityTagRelatedEntityPacket, string, string, string, string>
        {
            DbContextFactory = DbContextFactory,
            // Key: Id of the fee activity packet (the "child").
            GetRawKey = x => x.Final.RelatedTo.Id,
            // Value: Id of the activity tag packet (the "parent").
            GetRawValue = x => x.Final.ActivityTag.Id,
            QueryFilter = x => x.Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.FeeActivityPacket),
        }.GetValuesAsync();
    }
}
