/*
 * Holds billing-code headers together with flat-fee entries; either array is null when not set.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Connectivity.Tallerel;

public record FlatFeeEntryDataJson : JsonBase
{
    public ImmutableArray<BillingCodeHeaderJson>? BillingCodeHeaders { get; init; }

    public ImmutableArray<FlatFeeEntryJson>? FlatFees { get; init; }
}
