/*
 * Adds derived and lazily filled caches over the legacy database. The two alternate caches re-key
 * the contents of UserCache and UserCategoryCache by each item's Id_Alternate. The two lazy caches
 * query the database only when an id is first requested, then keep the result in a bounded
 * MemoryCache.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;

namespace UniversalMigrator.Extract.IManage.Legacy;

internal class AlternateUserCache : AsyncDictionary<long, User, User>.FromQuery<UserCache>
{
    protected override long GetId(User Input) => Input.Id_Alternate;
}

internal class AlternateUserCategoryCache : AsyncDictionary<long, UserCategory, UserCategory>.FromQuery<UserCategoryCache>
{
    protected override long GetId(UserCategory Input) => Input.Id_Alternate;
}

internal class LazyDocumentFileVersionCache : AsyncInitializer
{
    public required LegacyDatabase LegacyDb { get; init; }
    /// <summary>
    /// Each entry is given size 1, so SizeLimit caps this cache at 1,048,576 entries, with expired
    /// ones scanned for once a minute.
    /// </summary>
    MemoryCache Cache { get; } = new(new MemoryCacheOptions
    {
        SizeLimit = 1024 * 1024
        , ExpirationScanFrequency = TimeSpans.OneMinute
    });

    public async Task<ImmutableArray<DocumentFileVersion>> ListAsync(long DocumentId, CancellationToken Token = default)
    {
        // GetOrCreateAsync is not atomic, so two concurrent misses for one id can both run the
        // query. The first caller's token is captured by the factory.
        return await Cache.GetOrCreateAsync(DocumentId, async x =>
        {
            // Once SizeLimit is set, MemoryCache throws on entries with no size, so this call must
            // stay.
            x.SetSize(1);
            // Versions are sorted by ascending Version before being frozen, so callers get the
            // lowest version first.
            return (await LegacyDb.ListDocumentVersionsAsync(DocumentId, Token)
                .OrderBy(y => y.Version).ToListAsync())
                .ToImmutableArray();
        });
    }
}

internal class LazyDocumentFolderCache : AsyncInitializer
{
    public required LegacyDatabase LegacyDb { get; init; }
    MemoryCache Cache { get; } = new(new MemoryCacheOptions
    {
        SizeLimit = 1024 * 1024
        , ExpirationScanFrequency = TimeSpans.OneMinute
    });

    public async Task<DocumentFolder> GetAsync(long FolderId, CancellationToken Token = default)
    {
        return await Cache.GetOrCreateAsync(FolderId, async x =>
        {
            // Same size rule as the version cache applies: without a size this entry would be
            // rejected.
            x.SetSize(1);
            return await LegacyDb.GetFolderAsync(FolderId, Token);
        });
    }
}
