/*
 * Adapts a get-all endpoint to an async stream. It awaits the whole list once and then yields each
 * item; a null result yields nothing.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public static class IGetAllEndpointExtensions
{
    /// <summary>
    /// EnumeratorCancellation lets a token given through WithCancellation reach GetAllAsync.
    /// </summary>
    public static async IAsyncEnumerable<T> ToAsyncEnumerable<T>(this IGetAllEndpoint<T> This, [EnumeratorCancellation] CancellationToken Token = default)
    {
        var all = await This.GetAllAsync(Token);
        foreach (var item in all.EmptyIfNull())
        {
            yield return item;
        }
    }
}
