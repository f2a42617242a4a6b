/*
 * A response that can carry a users array, which GetValues reads back by element type.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.DocuWare;

public record MultiResponseJson : ResponseJson, IMultiResponseJson
{
    public ImmutableArray<UserJson>? User { get; init; }

    /// <summary>
    /// Null arrays and arrays whose element type differs from T are skipped, so an unmatched T
    /// gives an empty array.
    /// </summary>
    public ImmutableArray<T> GetValues<T> ()
        => [
            .. new object?[] { User, }
            .OfType<ImmutableArray<T>>()
            .SelectMany(x => x, (x, y) => y)
        ];
}
