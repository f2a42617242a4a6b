/*
 * Writes JSON items of one type into storage. Each write clones the context and disposes the clone
 * afterwards, and the type-specific parsing and purging come from StorageParsers keyed by TJson. A
 * null single value, or a null, default or empty array, does nothing.
 */
using Nito.AsyncEx;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Lawmatics;

public class StorageAccessor<TJson, TStorage> : DisplayClass where TJson : JsonBase
    where TStorage : StorageBase
{
    public required StorageContext Context { get; init; }

    public async Task UpsertAsync(TJson? Value)
    {
        if (Value != default)
        {
            TJson Item = Value;
            // A single item is wrapped into a one-element array and takes the bulk path.
            await this.UpsertAsync([ Item ]);
        }
    }

    public Task PurgeAsync(string Id) => PurgeAsync([ Id ]);

    public async Task PurgeAsync(ImmutableArray<string>? Ids)
    {
        // The pattern rejects null and then IsDefaultOrEmpty, so both a default array and an empty
        // one skip the purge.
        if (Ids is { IsDefaultOrEmpty: false } Items)
        {
            using StorageContext Context = this.Context.Clone();

            StorageParsers.Purge<TJson>(Context, Items);
        }
    }

    public async Task UpsertAsync(ImmutableArray<TJson>? Values)
    {
        if (Values is { IsDefaultOrEmpty: false } Items)
        {
            using StorageContext Context = this.Context.Clone();

            // The parsers are lazy iterators, so the list forces every row to be built before the
            // bulk merge begins.
            List<StorageBase> Rows = [.. StorageParsers.Parse<TJson>(Items)];

            await Context.BulkMergeAsync(Rows);
        }
    }
}
