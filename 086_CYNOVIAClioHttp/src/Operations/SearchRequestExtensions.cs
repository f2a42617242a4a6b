/*
 * Flattens paged search results, first into one array per page and then into single items, with
 * each level of the sequence passed through WithGracefulCancellation using the caller's token.
 * Pages are fetched only as the caller enumerates, and pages without data add nothing to the
 * output.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Threading;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public static class SearchRequestExtensions
{
    /// <summary>
    /// Chains the overloads below: pages become per-page arrays, and those arrays become items.
    /// </summary>
    public static IAsyncEnumerable<TJson> EnumerateItemsAsync<TJson>(this IEnumeratePagesAsync<TJson> This, bool ThrowOnException = true, CancellationToken Token = default)
        => EnumerateItemsAsync(EnumerateListsAsync(This, ThrowOnException, Token), Token);

    public static IAsyncEnumerable<ImmutableArray<TJson>> EnumerateListsAsync<TJson>(
        this IEnumeratePagesAsync<TJson> This, bool ThrowOnException = true, CancellationToken Token = default)
        => EnumerateListsAsync(This.EnumeratePagesAsync(ThrowOnException, Token), Token);

    public static async IAsyncEnumerable<ImmutableArray<TJson>> EnumerateListsAsync<TJson>(
        this IAsyncEnumerable<PageListResponseJson<TJson>> This, [EnumeratorCancellation] CancellationToken Token = default)
    {
        await foreach (var R in This.WithGracefulCancellation(Token))
        {
            // A page whose Data is null is skipped outright rather than yielded as an empty array.
            if (R.Data is { } D) yield return D;
        }
    }
    public static async IAsyncEnumerable<TJson> EnumerateItemsAsync<TJson>(
        this IAsyncEnumerable<ImmutableArray<TJson>> This, [EnumeratorCancellation] CancellationToken Token = default)
    {
        await foreach (var R in This.WithGracefulCancellation(Token))
        {
            // Each page's items are wrapped with the token as well as the outer page loop.
            foreach (var I in R.WithGracefulCancellation(Token)) yield return I;
        }
    }
    public static async IAsyncEnumerable<TJson> EnumerateItemsAsync<TJson>(
        this IAsyncEnumerable<PageListResponseJson<TJson>> This, [EnumeratorCancellation] CancellationToken Token = default)
    {
        await foreach (var R in This.WithGracefulCancellation(Token))
        {
            // EmptyIfNull lets a page with null Data contribute no items, matching the skip in the
            // array overload.
            foreach (var I in R.Data.EmptyIfNull().WithGracefulCancellation(Token)) yield return I;
        }
    }
}
