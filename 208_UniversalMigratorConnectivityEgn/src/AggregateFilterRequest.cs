/*
 * Merges several filter requests into one set of URI parameters.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Connectivity.Egnyte;

public record AggregateFilterRequest : FilterRequest
{
    public ImmutableArray<FilterRequest>? Filters { get; init; }

    /// <summary>
    /// Child parameters are concatenated in array order, and repeated names are kept rather than
    /// merged.
    /// </summary>
    public override IEnumerable<(string Name, string? Value)> GetUriParameters()
        => Filters.EmptyIfNull().SelectMany(x => x.GetUriParameters());
}
