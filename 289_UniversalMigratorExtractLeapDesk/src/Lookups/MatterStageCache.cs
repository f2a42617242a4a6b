/*
 * Collects the distinct non-blank matter status values from every cached matter package, skipping
 * packages whose deserialization gives null.
 */
#nullable enable
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Logging;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class MatterStageCache : AsyncArray<string>
{
    public required MatterPackageCache Cache { protected get; init; }

    /// <summary>
    /// Materialised eagerly into an array, then exposed as an async sequence.
    /// </summary>
    protected override IAsyncEnumerable<string> GetValuesAsync()
    => Cache.Values
            .Select(x => x.DeserializeMatterPackage())
            .WhereIsNotNull()
            .Select(x => x.Matter?.Status)
            .WhereIsNotBlank()
            .Distinct()
            .ToImmutableArray()
            .ToAsyncEnumerable();
}
