/*
 * Finds or creates a folder chain by name path inside a container, backed by a per-instance,
 * case-insensitive cache keyed by container id plus path names. A call first checks the cache
 * without locking. On a miss it takes an async lock, lists the container's folders, and records
 * each one under its full path by following parent links from the roots. If the path is still
 * missing, it creates each absent segment from the root down, parenting each on the previous one.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Nito.AsyncEx;

namespace CYNOVIA.FenviRex;

public abstract class DocumentFolderEndpoint<TAdd, TJson, TLinks> : Endpoint<TAdd, long, TJson>
        where TAdd : DocumentFolderRequest
        where TJson : DocumentFolderJson<long, TLinks>
        where TLinks : DocumentFolderForeignKeysJson, new() {
    /// <summary>
    /// Returns the search condition that limits a listing to the given container's folders; it
    /// drives the full listing made on a cache miss.
    /// </summary>
    protected abstract SearchCondition LimitToContainerId(long ContainerId);

    /// <summary>
    /// Returns a new request already placed in the container; FindOrCreateAsync only sets its Name
    /// and ParentFolder_Id before adding it.
    /// </summary>
    protected abstract TAdd CreateChildInContainerId(long ContainerId);

    protected DocumentFolderEndpoint() {
        FindOrCreate_Cache = FindOrCreate_Cache_Clear();
    }

    /// <summary>
    /// Serializes the listing and creation work of FindOrCreateAsync calls on this instance, so two
    /// callers missing the same path do not both create it.
    /// </summary>
    private AsyncLock FindOrCreate_Lock { get; } = new AsyncLock();

    public Task<TJson> FindOrCreateAsync(long ContainerId, params string[] Path) => FindOrCreateAsync(ContainerId, Path.AsEnumerable());

    public Task<TJson> FindOrCreateAsync(long ContainerId, IEnumerable<string> Path) => FindOrCreateAsync(ContainerId, Path.ToImmutableArray());

    /// <summary>
    /// An empty Path matches no cached entry and creates nothing, so the result is null.
    /// </summary>
    public async Task<TJson> FindOrCreateAsync(long ContainerId, ImmutableArray<string> Path) {
        TJson response = null;
        var cache_key_pieces = new List<string> { $"{ContainerId}", };
        cache_key_pieces.Add(Path);
        var cache_key = cache_key_pieces.JoinDash();
        var local_cache = FindOrCreate_Cache;

        if (local_cache.TryGetValue(cache_key, out var _response)) {
            response = _response;
        } else {
            // Rechecks under the lock because another caller may have cached the path while this
            // one waited.
            using (var release = await FindOrCreate_Lock.LockAsync().ConfigureAwait(false)) {
                response ??= FindOrCreate_Cache_Get(local_cache, ContainerId, Path);
                if (response is null) {
                    // Caches every existing folder by full path, so later requests for any of them
                    // hit the cache without searching.
                    var values = await this.LinearSearchAsync(LimitToContainerId(ContainerId)).ToListAsync().DefaultAwait();
                    var dictionary = values.ToImmutableDictionary(x => x.Id);
                    FindOrCreate_Cache_Add(local_cache, ContainerId, dictionary);
                }

                response ??= FindOrCreate_Cache_Get(local_cache, ContainerId, Path);
                if (response is null) {
                    var np = Path.ToArray();
                    long? parent_folder_id = null;
                    // Walks prefixes of growing length. For ["A","B"], where A exists with id 10
                    // and B does not, the first pass finds A and sets the parent to 10. The second
                    // pass creates B with ParentFolder_Id 10. The first segment gets a null
                    // parent, which places it at the container root.
                    for (int folder_index = 1; folder_index <= np.Length; folder_index++) {
                        var v = np[..folder_index];

                        var v_folder = FindOrCreate_Cache_Get(local_cache, ContainerId, v);
                        if (v_folder == null) {
                            var v_folder_request = CreateChildInContainerId(ContainerId);
                            v_folder_request.Name = np[folder_index - 1];
                            v_folder_request.ParentFolder_Id = parent_folder_id;
                            v_folder = await AddAsync(v_folder_request).DefaultAwait();
                            // Cached at once so the next prefix finds it and takes its id as
                            // parent.
                            FindOrCreate_Cache_Add(local_cache, ContainerId, v, v_folder);
                        }

                        parent_folder_id = v_folder.Id;
                    }

                    response = FindOrCreate_Cache_Get(local_cache, ContainerId, Path);
                }
            }
        }

        return response;
    }

    private TJson FindOrCreate_Cache_Get(ConcurrentDictionary<string, TJson> Cache, long ContainerId, IEnumerable<string> Path) {
        TJson response = default;
        var cache_key = FindOrCreate_CacheKey(ContainerId, Path);

        if (Cache.TryGetValue(cache_key, out var response1)) {
            response = response1;
        }

        return response;
    }

    private void FindOrCreate_Cache_Add(ConcurrentDictionary<string, TJson> Cache, long ContainerId, ImmutableDictionary<long, TJson> Values) {
        FindOrCreate_Cache_Add(Cache, ContainerId, Values, default, []);
    }

    /// <summary>
    /// Depth-first walk from the folders whose parent equals ParentFolderId, beginning with the
    /// root folders when that is null. Each child's path is its parent's path plus its Name.
    /// Siblings whose names match ignoring case share one key, so only the last one written
    /// remains.
    /// </summary>
    private void FindOrCreate_Cache_Add(ConcurrentDictionary<string, TJson> Cache, long ContainerId, ImmutableDictionary<long, TJson> Values, long? ParentFolderId, ImmutableArray<string> RelativePath) {
        var rows = Values.Values.Where(x => (x.Links is null && !ParentFolderId.HasValue) || x.Links?.ParentFolder == ParentFolderId).ToList();
        foreach (var v in rows) {
            var v_relative_path = RelativePath.Add(v.Name);
            var v_id = v.Id;
            FindOrCreate_Cache_Add(Cache, ContainerId, v_relative_path, v);
            FindOrCreate_Cache_Add(Cache, ContainerId, Values, v_id, v_relative_path);
        }
    }

    private void FindOrCreate_Cache_Add(ConcurrentDictionary<string, TJson> Cache, long ContainerId, IEnumerable<string> RelativePath, TJson Value) {
        var cache_key = FindOrCreate_CacheKey(ContainerId, RelativePath);
        Cache[cache_key] = Value;
    }

    private string FindOrCreate_CacheKey(long ContainerId, IEnumerable<string> Path) {
        var pieces = new List<string> { $"{ContainerId}", };
        pieces.Add(Path);
        var search_path = pieces.JoinDash();
        return search_path;
    }

    private ConcurrentDictionary<string, TJson> FindOrCreate_Cache { get; set; }

    private ConcurrentDictionary<string, TJson> FindOrCreate_Cache_Clear() {
        // "Docs" and "docs" therefore resolve to the same cached folder.
        var concurrent_cache = new ConcurrentDictionary<string, TJson>(StringComparer.InvariantCultureIgnoreCase);
        FindOrCreate_Cache = concurrent_cache;
        return concurrent_cache;
    }
}

public record DocumentFolderJson<TKey, TForeignKeys> : JsonBase<TKey, TForeignKeys>
        where TForeignKeys : DocumentFolderForeignKeysJson, new() {
    public string Name { get; init; } = default!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

public record DocumentFolderForeignKeysJson : ForeignKeysJson {
    public long? Action { get; init; }
    public long? ParentFolder { get; init; }
    public long? Participant { get; init; }
}
