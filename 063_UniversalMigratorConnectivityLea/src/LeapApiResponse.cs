/*
 * One page of API results: the Data items, the Total count and a LastRowVer marker. Data starts as
 * an empty array rather than an uninitialized default.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Leap;

public record LeapApiResponse<T> : DisplayRecord
{
    public ImmutableArray<T> Data { get; init; } = ImmutableArray<T>.Empty;

    public long LastRowVer { get; init; }

    public long Total { get; init; }
}
