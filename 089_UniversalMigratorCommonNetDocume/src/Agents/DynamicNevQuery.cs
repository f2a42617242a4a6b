/*
 * Streams NevJson values from the raw source when the raw API cache initializes, and from the
 * search source when it does not. The choice is made each time the query is enumerated: waiting on
 * RawCache picks the branch, then the chosen source is awaited if it needs initialization, and its
 * items are yielded one by one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class DynamicNevQuery<TRaw, TSearch> : AsyncQuery<NevJson>
    where TRaw : IAsyncEnumerable<NevJson>
    where TSearch : IAsyncEnumerable<NevJson>
{
    public required TRaw RawSource { protected get; init; }
    public required TSearch SearchSource { protected get; init; }
    public required RawApiCache RawCache { protected get; init; }

    public override IEnumerable<IAsyncInitializer> GetDependencies()
    {
        // The three sources are taken out of the base dependencies so that GetValuesAsync waits on
        // them itself, where a raw cache failure can be caught.
        var @new = new List<IAsyncInitializer>(new object[] { RawSource, SearchSource, RawCache }.OfType<IAsyncInitializer>());

        return base.GetDependencies()
            .Except(@new);
    }

    protected override async IAsyncEnumerable<NevJson> GetValuesAsync([EnumeratorCancellation] CancellationToken Token)
    {
        IAsyncEnumerable<NevJson> values;

        try
        {
            // If this wait throws, control goes to the catch block and the search source is used.
            await RawCache.WaitForInitializationAsync(Token).DefaultAwait();

            values = RawSource;
        }
        catch (Exception e)
        {
            e.Ignore();

            values = SearchSource;
        }

        if (values is IAsyncInitializer initializer)
            await initializer.WaitForInitializationAsync(Token).DefaultAwait();

        // EmptyIfNull makes a null source yield nothing.
        await foreach (var value in values.EmptyIfNull().DefaultAwait())
            yield return value;
    }
}
