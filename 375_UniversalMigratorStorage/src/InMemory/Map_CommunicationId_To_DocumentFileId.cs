/*
 * Caches in memory a map from each communication packet Id to its linked document file packet Id,
 * read from CommunicationRelatedDocumentFilePacket rows through MapCacheHelper.
 */
using System.Runtime.CompilerServices;
using Framework.Storage;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage.EntityFramework;

namespace UniversalMigrator.Storage.InMemory;

public class Map_CommunicationId_To_DocumentFileId : MapCache<string, string>
{
    protected override IAsyncEnumerable<MapCacheEntry<string, string>> GetValuesAsync()
    {
        // No QueryFilter is set, so every link row adds a pair.
        return new MapCacheHelper<CommunicationRelatedDocumentFilePacket, string, string, string, string>
        {
            DbContextFactory = DbContextFactory,
            GetRawKey = x => x.Final.Communication.Id,
            GetRawValue = x => x.Final.DocumentFile.Id,
        }.GetValuesAsync();
    }
}
