/*
 * Reads and writes one entity table through Entity Framework and keeps two copy-on-write in-memory
 * caches of query results: one of light metadata (Id, ETag, redaction flag, timestamps) and one of
 * fully deserialized JSON. Reads check the cache by the query's cache key, load from a cloned
 * context on a miss, and may store the result by swapping in a new cache snapshot under a lock.
 * Writes and deletes go through bulk operations on a fresh context and then flush both caches.
 * Paged enumeration joins the two: it loads metadata first, then full JSON in chunks, yielding
 * only entries whose ETags still agree.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore;

using CYNOVIA.Clio.Caching.Operations.Configuration;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Entities.Storage.Serialization;
using static CYNOVIA.Clio.Http.Configuration.Api;

namespace CYNOVIA.Clio.Caching.Operations
{
    /// <summary>
    /// Generic accessor whose caches hold immutable snapshots that are replaced whole rather than
    /// mutated, so readers can use a snapshot without locking.
    /// </summary>
    public class TableAccessor<TKey, TJson, TStorage>
    where TJson : JsonBase<TKey, TJson>
            where TStorage : StorageBase<TKey, TJson>, new()
    {
        /// <summary>
        /// Used only as a prototype: every operation calls Clone() and disposes the clone, so this
        /// instance never runs queries itself.
        /// </summary>
        protected StorageContext ContextFactory { get; private set; }
        /// <summary>
        /// When false, query results are never stored, so both caches stay empty and every read
        /// goes to the database.
        /// </summary>
        protected bool EnableCaching { get; private set; }

        /// <summary>
        /// Cache of metadata-only projections, keyed both by query cache key and by item Id;
        /// replaced only through UpdateCache.
        /// </summary>
        private ImmutableCache<TKey, JsonBase<TKey, TJson>> BaseCache { get; set; }
            = new();

        /// <summary>
        /// Cache of deserialized full JSON objects, kept separately from the metadata cache and
        /// replaced only through UpdateCache.
        /// </summary>
        private ImmutableCache<TKey, TJson> JsonCache { get; set; }
            = new();

        /// <summary>
        /// Separate locks let the two caches be swapped independently.
        /// </summary>
        private readonly object BaseCacheLock = new();
        private readonly object JsonCacheLock = new();

        public TableAccessor(
            StorageContext ContextFactory,
            bool EnableCaching)
        {
            this.ContextFactory = ContextFactory;

            this.EnableCaching = EnableCaching;
        }

        public IAsyncEnumerable<TJson> WhereEnumerableAsync(
            ICachableQuery<TStorage> Query)
        {
            // Local async iterator, so no query runs until the caller starts enumerating.
            async IAsyncEnumerable<TJson> yieldJsons()
            {
                // Metadata for the whole query is loaded up front; its ETags are the reference the
                // full JSON must match.
                ImmutableDictionary<TKey, JsonBase<TKey, TJson>> lightJsonDictionary =
                    await WhereBaseAsync(Query);

                // Huge performance impact when the collection is too large to fit in a single query without paging
                foreach (JsonBase<TKey, TJson>[] jsonbasesChunk
                    in lightJsonDictionary.Values.Chunk(PageSize.Max).ToList())
                {
                    // The Id set of each chunk becomes its own Items query, carrying the outer
                    // query's cache key and caching preference; N metadata entries give ceil(N /
                    // PageSize.Max) full-JSON queries.
                    CachableQuery<TStorage> lightJsonQuery =
                        CachableQueries.Items<TKey, TStorage>(
                            jsonbasesChunk.Select(x => x.Id).ToHashSet(),
                            Query.GetCacheKey())
                            with
                    { CachingPreference = Query.GetCachingPreference() };

                    // A full JSON whose ETag differs from the metadata loaded above was changed
                    // between the two reads and is skipped.
                    foreach (TJson jsonbase in (await WhereJsonAsync(lightJsonQuery)).Values)
                    {
                        // Ensure that the Light JSON exists before comparing tags
                        if (lightJsonDictionary.TryGetValue(jsonbase.Id, out JsonBase<TKey, TJson>? jsonLight)
                            && jsonLight.ETag == jsonbase.ETag)
                        {
                            yield return jsonbase;
                        }
                    }
                }
            }

            return yieldJsons();
        }

        public Task<ImmutableDictionary<TKey, TJson>> WhereJsonAsync(
            ICachableQuery<TStorage> Query)
            => WhereJsonInternal(Query);

        public Task<ImmutableDictionary<TKey, JsonBase<TKey, TJson>>> WhereBaseAsync(
            ICachableQuery<TStorage> Query)
            => WhereBaseInternal(Query);

        /// <summary>
        /// Wraps a single value in a one-element collection and delegates to the batch overload.
        /// </summary>
        public Task UpsertAsync(
            bool CompareAgainstCache,
            TJson Value)
            => UpsertAsync(CompareAgainstCache, [Value]);

        public async Task UpsertAsync(
            bool CompareAgainstCache,
            ICollection<TJson> Values)
        {
            // An empty batch does nothing, so it neither writes nor flushes the caches.
            if (Values.Count > 0)
            {
                // In-Memory Cache introduces performance issues when updating a single source in bulk
                if (CompareAgainstCache)
                {
                    // One value marked IETagIsNotReliable switches comparison off for the whole
                    // batch, so every value is written.
                    if (Values.OfType<IETagIsNotReliable>().Any())
                    {
                        CompareAgainstCache = false;
                    }
                }

                // The lookup goes through WhereJsonAsync and its cache; ToDictionary throws if the
                // batch holds two values with the same Id.
                if (CompareAgainstCache)
                {
                    // Ensure that the Light JSON exists before comparing tags
                    ImmutableDictionary<TKey, TJson> existingJsonbases =
                        await WhereJsonAsync(
                            CachableQueries.Items<TKey, TStorage>(
                                Values.ToDictionary(x => x.Id).Keys,
                                null));

                    // Are we updating stale data? Yes = trigger Replace
                    // Is there no data? Yes = trigger Insert
                    LinkedList<TJson> updateOrInsertJsonbase = [];

                    foreach (TJson value in Values)
                    {
                        // A value is skipped only when a stored copy exists and its ETag equals
                        // the incoming one; Ignore() is called on it so the caller can tell it was
                        // not written.
                        if (existingJsonbases.TryGetValue(value.Id, out TJson? foundJsonbase)
                            && foundJsonbase.ETag == value.ETag)
                        {
                            // Ignore
                            value.Ignore();
                        }
                        else
                        {
                            updateOrInsertJsonbase.Add(value);
                        }
                    }

                    // Recursing with false goes straight to the bulk write; if every value was
                    // ignored the list is empty and nothing is written or flushed.
                    await UpsertAsync(false, updateOrInsertJsonbase);
                }
                else
                {
                    await UpsertInternalAsync(Values);
                }
            }
        }

        /// <summary>
        /// Deletes rows matching the expression and returns whether any row was removed.
        /// </summary>
        public Task<bool> DeleteAsync(
            System.Linq.Expressions.Expression<Func<TStorage, bool>> Query)
            => DeleteInternalAsync(Query);

        public async Task DeleteAsync(
            ICollection<TKey> Ids)
        {
            // An empty Id collection skips the database call and the cache flush.
            if (Ids.Count > 0)
            {
                await DeleteInternalAsync(Ids);
            }
        }

        /// <summary>
        /// Compare-and-swap for the metadata cache: a new snapshot is installed only if nobody
        /// replaced the cache since OriginalCache was read.
        /// </summary>
        private void UpdateCache(
            ImmutableCache<TKey, JsonBase<TKey, TJson>> OriginalCache,
            ImmutableCache<TKey, JsonBase<TKey, TJson>> NewCache,
            bool Force = false)
        {
            // Guarantee no collisions between threads in-process.
            lock (BaseCacheLock)
            {
                // If another thread swapped the cache first, this update is dropped rather than
                // merged; the caller's own results are unaffected. Force skips the check.
                if (Force || (BaseCache == OriginalCache && NewCache != BaseCache))
                {
                    BaseCache = NewCache;
                }
            }
        }

        private void UpdateCache(
            ImmutableCache<TKey, TJson> OriginalCache,
            ImmutableCache<TKey, TJson> NewCache,
            bool Force = false)
        {
            // Guarantee no collisions between threads in-process.
            lock (JsonCacheLock)
            {
                // Same compare-and-swap rule as the metadata cache, applied to the JSON cache.
                if (Force || (JsonCache == OriginalCache && NewCache != JsonCache))
                {
                    JsonCache = NewCache;
                }
            }
        }

        /// <summary>
        /// Shared read path: TTemp is the projected row, TData the cached form, and TryConvert
        /// turns one into the other, returning null to drop a row.
        /// </summary>
        protected async Task<ImmutableDictionary<TKey, TData>> WhereDataInternal<TTemp, TData>(
            ICachableQuery<TStorage> Query,
            Func<ImmutableCache<TKey, TData>> GetCache,
            Action<ImmutableCache<TKey, TData>, ImmutableCache<TKey, TData>> TrySetCache,
            System.Linq.Expressions.Expression<Func<TStorage, TTemp>> SelectData,
            Func<TTemp, TData> TryConvert)
            where TTemp : IHasId<TKey>
            where TData : IHasId<TKey>
        {
            ImmutableCache<TKey, TData> originalCache = GetCache();

            string cacheKey = Query.GetCacheKey();
            CachingPreference cachingPreference = Query.GetCachingPreference();

            // A hit on the query's cache key returns the stored dictionary without touching the
            // database.
            if (originalCache.TryGetValue(cacheKey, out ImmutableDictionary<TKey, TData>? cachedQuery))
            {
                return cachedQuery;
            }

            ImmutableCache<TKey, TData> newCache = originalCache;

            using (StorageContext Context = ContextFactory.Clone())
            {
                // No-tracking query projected by SelectData, so only the selected columns are read
                // and the context tracks nothing.
                List<TTemp> existingData = await Context.Set<TStorage>().AsNoTracking()
                                                  .Where(Query.GetExpression())
                                                  .Select(SelectData)
                                              .ToListAsync();

                List<TData> data = [];

                foreach (TTemp loadedItem in existingData)
                {
                    // A row already cached by Id reuses that cached instance instead of converting
                    // it again.
                    if (originalCache.TryGetValue(loadedItem.Id, out TData? cached))
                    {
                        data.Add(cached);
                    }
                    else
                    {
                        TData? inflated = TryConvert(loadedItem);

                        if (inflated != null)
                        {
                            data.Add(inflated);
                        }
                    }
                }

                // ToImmutableDictionary throws if two rows share an Id.
                ImmutableDictionary<TKey, TData> jsonDictionary =
                    data.ToImmutableDictionary(x => x.Id, x => x);

                ImmutableDictionary<TKey, TData> queryValues = jsonDictionary;

                if (EnableCaching)
                {
                    // Results are cached only when caching is on and the query's preference is
                    // Default or Enabled; any other preference returns fresh data without storing
                    // it.
                    if (cachingPreference == CachingPreference.Default
                        || cachingPreference == CachingPreference.Enabled)
                    {
                        newCache = newCache.GetOrAdd(
                            cacheKey,
                            () => jsonDictionary,
                            out queryValues);

                        // Update the reference to our in-memory cache
                        TrySetCache(originalCache, newCache);
                    }
                }

                // Returns the stored dictionary when caching took place, otherwise the freshly
                // loaded one.
                return queryValues;
            }
        }

        /// <summary>
        /// Reads only Id and the JSON column, then deserializes with the storage serializer; rows
        /// that deserialize to null are dropped by the null check in WhereDataInternal.
        /// </summary>
        protected Task<ImmutableDictionary<TKey, TJson>> WhereJsonInternal(
            ICachableQuery<TStorage> Query)
            => WhereDataInternal<StorageBase<TKey>, TJson>(
                Query,
                () => JsonCache,
                (Original, New) => UpdateCache(Original, New),
                (x) => new StorageBase<TKey>
                {
                    Id = x.Id,
                    JSON = x.JSON
                },
                (Input) =>
                    ConfiguredJsonSerializers.Storage
                        .Deserialize<TJson>(Input.JSON)!);

        /// <summary>
        /// Projects the metadata columns straight into JsonBase, so the conversion step returns its
        /// input unchanged.
        /// </summary>
        protected Task<ImmutableDictionary<TKey, JsonBase<TKey, TJson>>> WhereBaseInternal(
            ICachableQuery<TStorage> Query)
            => WhereDataInternal<JsonBase<TKey, TJson>, JsonBase<TKey, TJson>>(
                Query,
                () => BaseCache,
                (Original, New) => UpdateCache(Original, New),
                x => new JsonBase<TKey, TJson>
                {
                    Id = x.Id,
                    ETag = x.ETag,
                    Redacted = x.Redacted,
                    Created_At = x.Created_At,
                    Updated_At = x.Updated_At
                },
                Input => Input);

        /// <summary>
        /// Retry settings handed to the bulk merge, in addition to the outer Retry wrapper.
        /// </summary>
        private static readonly int OPTIONS_RETRY_COUNT = 5;
        private static readonly TimeSpan OPTIONS_RETRY_INTERVAL = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Clears by building empty snapshots and forcing them in, so the clear wins over any
        /// concurrent compare-and-swap.
        /// </summary>
        public void FlushMemoryCache()
        {
            ImmutableCache<TKey, JsonBase<TKey, TJson>> baseCleared = BaseCache.Clear();
            ImmutableCache<TKey, TJson> jsonCleared = JsonCache.Clear();

            UpdateCache(baseCleared, baseCleared, true);
            UpdateCache(jsonCleared, jsonCleared, true);
        }

        /// <summary>
        /// Converts the JSON values to storage entities and bulk-merges them on a fresh context
        /// inside a retry.
        /// </summary>
        protected async Task UpsertInternalAsync(
            ICollection<TJson> Data)
        {
            IEnumerable<TStorage> Items =
                Data.ToStorage<TKey, TStorage, TJson>(
                    ConfiguredJsonSerializers.Storage);

            await Retry
                .WithActionAsync(async () =>
                {
                    using (StorageContext Context =
                        ContextFactory.Clone())
                    {
                        await Context
                            .BulkMergeAsync(
                                Items,
                                (options) =>
                                {
                                    // https://entityframework-extensions.net/bulk-merge-options
                                    options.MergeKeepIdentity = true;
                                    options.RetryCount = OPTIONS_RETRY_COUNT;
                                    options.RetryInterval = OPTIONS_RETRY_INTERVAL;
                                });
                    }
                })
                .InvokeAsync(default);

            // Reached only after the merge succeeds; an exception propagates and leaves the caches
            // untouched.
            FlushMemoryCache();
        }

        protected async Task<bool> DeleteInternalAsync(
            System.Linq.Expressions.Expression<Func<TStorage, bool>> Query)
        {
            using (StorageContext Context = ContextFactory.Clone())
            {
                int deleted = await Context.Set<TStorage>()
                    .Where(Query)
                    .DeleteFromQueryAsync();

                // Caches are flushed only when at least one row was actually deleted.
                if (deleted > 0)
                {
                    FlushMemoryCache();

                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        protected async Task DeleteInternalAsync(
            ICollection<TKey> Ids)
        {
            // Stub entities with only Id set give the bulk delete the keys of the rows to remove.
            List<StorageBase<TKey>> Items =
                Ids.Select(x => new StorageBase<TKey>
                {
                    Id = x
                })
                .ToList();

            using (StorageContext Context = ContextFactory.Clone())
            {
                // Both caches are flushed after every Id-based bulk delete, whatever the number of
                // rows removed.
                await Context.BulkDeleteAsync<TStorage>(Items);

                FlushMemoryCache();
            }
        }
    }
}
