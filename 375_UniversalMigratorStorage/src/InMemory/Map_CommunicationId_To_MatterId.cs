using System.Runtime.CompilerServices;
using Framework.Storage;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage.EntityFramework;

namespace UniversalMigrator.Storage.InMemory;

/// <summary>
/// In-memory cache that maps each Communication's encoded packet ID to the encoded
/// packet ID of its parent matter (<see cref="CommunicationRelatedEntityPacket.Communication"/>
/// → <see cref="CommunicationRelatedEntityPacket.RelatedTo"/> with the parent being a
/// <see cref="MatterPacket"/>).
/// </summary>
public class Map_CommunicationId_To_MatterId : MapCache<string, string>
{
    /// <summary>
    /// Rows whose RelatedTo is not a matter are dropped by the filter, so communications linked
    /// only to other record types get no entry here.
    /// </summary>
    protected override IAsyncEnumerable<MapCacheEntry<string, string>> GetValuesAsync()
    {
        // Each relationship row yields one pair taken from its Final version.
        return new MapCacheHelper<CommunicationRelatedEntityPacket, string, string, string, string>
        {
            DbContextFactory = DbContextFactory,
            // Key: Id of the communication packet (the "child").
            GetRawKey = x => x.Final.Communication.Id,
            // Value: Id of the matter packet (the "parent").
            GetRawValue = x => x.Final.RelatedTo.Id,
            QueryFilter = x => x.Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket),
        }.GetValuesAsync();
    }
}
