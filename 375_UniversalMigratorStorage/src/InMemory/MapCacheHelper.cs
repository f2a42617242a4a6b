/*
 * Loads one map cache's entries from the database in two stages. First a single no-tracking query
 * filters packet rows by status and by an optional caller filter, projects each row to its row
 * number, final id, raw key and raw value, and sorts by row. Then, in memory, the rows are
 * checked, converted and filtered into MapCacheEntry objects. Callers set the required
 * DbContextFactory, GetRawKey and GetRawValue on the init-only properties and then enumerate
 * GetValuesAsync. The other hooks default to pass-through filters and a shared converter.
 */
using LinqKit;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;

namespace UniversalMigrator.Storage.InMemory;

/// <summary>
/// Provides a set of functions that can be called from an extended <see cref="MapCache{TKey, TValue}"/> <see langword="class"/>
/// to perform the necessary logic for populating a map cache instance with data from one of his databases.
/// </summary>
/// <typeparam name="TKey">Output map key type.</typeparam>
/// <typeparam name="TValue">Output map value type.</typeparam>
/// <typeparam name="TRawKey">Input packet member type that is to be used as the output map key, prior to conversion.</typeparam>
/// <typeparam name="TRawValue">Input packet member type that is to be used as the output map value, prior to conversion.</typeparam>
public partial record MapCacheHelper<TPacket, TKey, TValue, TRawKey, TRawValue>()
    where TPacket : Packet, new()
{
    /// <summary>
    /// Gets or sets a non-null <see cref="MigrationDbContext"/> factory.
    /// </summary>
    public required Func<MigrationDbContext> DbContextFactory { get; init; }

    /// <summary>
    /// Gets or sets an expression that can be used as a LINQ-to-Entities selector, that will be used to get the
    /// raw map keys by transforming records coming in from the database one at a time.
    /// </summary>
    /// <remarks>
    /// The <see cref="Expression{TDelegate}"/> must encapsulate an <see cref="Func{T, TResult}"/> which takes in a
    /// <see cref="PacketWithHistory"/> instance and returns a <typeparamref name="TRawKey"/> instance.
    /// </remarks>
    public required Expression<Func<Frame<TPacket>, TRawKey>> GetRawKey { get; init; }

    /// <summary>
    /// Gets or sets an expression that can be used as a LINQ-to-Entities selector, that will be used to get the
    /// raw map values by transforming records coming in from the database one at a time.
    /// </summary>
    /// <remarks>
    /// The <see cref="Expression{TDelegate}"/> must encapsulate an <see cref="Func{T, TResult}"/> which takes in a
    /// <see cref="PacketWithHistory"/> instance and returns a <typeparamref name="TRawValue"/> instance.
    /// </remarks>
    public required Expression<Func<Frame<TPacket>, TRawValue>> GetRawValue { get; init; }

    /// <summary>
    /// Builds the default ConvertRawKey and ConvertRawValue functions. Each call returns a new
    /// lambda that passes every raw value to Convert with the raw and parsed types fixed at this
    /// point, so both defaults share one conversion routine.
    /// </summary>
    private static Func<TRaw, Box<TParsed>> GetConverter<TRaw, TParsed>() => x => Convert<TRaw, TParsed>(x);

    /// <summary>
    /// Gets or sets a function that takes as input an <see cref="IQueryable{T}"/> instance of
    /// <see cref="PacketWithHistory"/> instances, and that returns a filtered instance of the same type.
    /// </summary>
    /// <remarks>
    /// This can be useful for handling of cases where the map cache must use additional filtering in the
    /// query to determine the right entries to be loaded.
    /// </remarks>
    public Func<IQueryable<Frame<TPacket>>, IQueryable<Frame<TPacket>>> QueryFilter { get; init; } = x => x;

    /// <summary>
    /// Gets or sets a value that dictates what <see cref="PacketWithHistory"/> statuses are required. Only
    /// rows that are in one of the target statuses are to be included when processing <see cref="PacketWithHistory"/>
    /// instances in the database.
    /// </summary>
    public ImmutableArray<PacketStatus> QueryFilterPacketStatuses { get; init; } = PacketStatuses.Available;

    /// <summary>
    /// Gets or sets a function that filters individual parsed <see cref="MapCacheEntry{TKey, TValue}"/> after
    /// they have already been parsed in-memory.
    /// </summary>
    /// <remarks>
    /// This can be more useful as a filter because of the fact that it has complete access to already-parsed key
    /// and record types, and not just the raw data members exposed on those types. However, if possible it is
    /// recommended to use <see cref="IsRawKeyValid" />, <see cref="IsRawValueValid" />, or <see cref="QueryFilter" />
    /// in order to avoid processing of unnecessary entries in the first place.
    /// </remarks>
    public Func<MapCacheEntry<TKey, TValue>, bool> LocalFilter { get; init; } = x => true;

    /// <summary>
    /// Gets or sets a function that returns whether or not a given raw map key is to be included in the
    /// final map cache.
    /// </summary>
    /// <remarks>
    /// Returning <see langword="true"/> from this function will cause entries to be included; returning
    /// <see langword="false"/> causes them to be excluded.
    /// </remarks>
    public Func<TRawKey, bool> IsRawKeyValid { get; init; } = x => true;

    /// <summary>
    /// Gets or sets a function that returns whether or not a given raw map value is to be included in the
    /// final map cache.
    /// </summary>
    /// <remarks>
    /// Note that the raw map key will already have been checked against <see cref="IsRawKeyValid" />, so this
    /// function is only guaranteed to receive keys that have already passed all of the <see cref="IsRawKeyValid" />
    /// checks.
    /// Returning <see langword="true"/> from this function will cause entries to be included; returning
    /// <see langword="false"/> causes them to be excluded.
    /// </remarks>
    public Func<TRawValue, bool> IsRawValueValid { get; init; } = x => true;

    /// <summary>
    /// Gets or sets a function that converts raw map keys into the final, converted map key value and
    /// returns a <see cref="Box{T}"/> to indicate the value to be included in the map cache.
    /// </summary>
    /// <remarks>
    /// Note that the raw map key will already have been checked against <see cref="IsRawKeyValid" />, so this
    /// function is only guaranteed to receive keys that have already passed all of the <see cref="IsRawKeyValid" />
    /// checks. Also note that <see cref="Box{T}"/> is required in order to allow for
    /// non-<see langword="null" /> value types. Returning a <see langword="null" /> value from this function
    /// is considered an error; returning a <see langword="null" /> box will cause the entry to be excluded.
    /// </remarks>
    public Func<TRawKey, Box<TKey>> ConvertRawKey { get; init; } = GetConverter<TRawKey, TKey>();

    /// <summary>
    /// Gets or sets a function that converts raw map values into the final, converted map value and
    /// returns a <see cref="Box{T}"/> to indicate the value to be included in the map cache.
    /// </summary>
    /// <remarks>
    /// Note that the raw map value will already have been checked against <see cref="IsRawValueValid" />,
    /// so this function is only guaranteed to receive values that have already passed all of the
    /// <see cref="IsRawValueValid" /> checks. Also note that <see cref="Box{T}"/> is required
    /// in order to allow for non-<see langword="null" /> value types. Returning a <see langword="null" />
    /// value from this function is considered an error; returning a <see langword="null" /> box will cause
    /// the entry to be excluded.
    /// </remarks>
    public Func<TRawValue, Box<TValue>> ConvertRawValue { get; init; } = GetConverter<TRawValue, TValue>();

    /// <summary>
    /// Returns an async enumerable that includes every entry for the index in a map cache implementation.
    /// </summary>
    /// <returns>
    /// An async enumerable of key/value pairs that represent the map cache data.
    /// </returns>
    public async IAsyncEnumerable<MapCacheEntry<TKey, TValue>> GetValuesAsync()
    {
        // Because this is an async iterator, the factory runs only when enumeration starts, and it
        // runs again on each new enumeration. The context is disposed when enumeration finishes or
        // the enumerator is disposed, so it stays open while the buffered entries are yielded.
        using var dbContext = DbContextFactory();

        // AsExpandable is needed so that GetRawKey.Invoke and GetRawValue.Invoke inside Select are
        // inlined into the expression tree that EF translates to SQL. The status filter runs
        // before QueryFilter, so a caller filter only narrows rows that already have an allowed
        // status. AsNoTracking fits because the rows are only read. Sorting by Row makes the
        // output order deterministic. ToListAsync loads every matching row into memory in one
        // round trip before any filtering in code.
        var rows = await dbContext
            .DbSet<TPacket>()
            .AsNoTracking()
            .AsExpandable()
            .WhereStatusIs(QueryFilterPacketStatuses)
            .PipeChain(QueryFilter)
            .Select(x => new
            {
                x.Row,
                Id = x.Final.Id,
                Key = GetRawKey.Invoke(x),
                Value = GetRawValue.Invoke(x),
            })
            .OrderBy(x => x.Row)
            .ToListAsync();

        // The order of steps here sets which hooks see which rows. IsRawKeyValid runs first, so a
        // rejected key never reaches ConvertRawKey, IsRawValueValid or ConvertRawValue.
        // ConvertRawKey runs before IsRawValueValid, so a key can be converted even when its value
        // is then rejected. LocalFilter runs last, on the finished entry with Row and Id carried
        // over from the query. For example, if IsRawKeyValid accepts rows 1 and 2 and
        // IsRawValueValid rejects row 2, both keys are converted, only row 1 is built into an
        // entry, and only row 1 reaches LocalFilter. ToList runs the whole chain before the first
        // yield, so an exception from any hook surfaces before any entry is returned.
        foreach (var x in rows
            .Where(x => IsRawKeyValid.Invoke(x.Key))
            .Select(x => new { x, Key = ConvertRawKey.Invoke(x.Key) })
            .Where(x => IsRawValueValid.Invoke(x.x.Value))
            .Select(x => new { x, Value = ConvertRawValue.Invoke(x.x.Value) })
            .Select(x => new MapCacheEntry<TKey, TValue>
            {
                Row = x.x.x.Row,
                Id = x.x.x.Id,
                Key = x.x.Key,
                Value = x.Value,
            })
            .Where(x => LocalFilter.Invoke(x))
            .ToList())
            yield return x;
    }
}
