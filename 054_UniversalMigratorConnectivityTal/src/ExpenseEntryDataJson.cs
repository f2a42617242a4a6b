/*
 * Holds billing-code headers together with expense entries; either array is null when not set.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Connectivity.Tallerel;

public record ExpenseEntryDataJson : JsonBase
{
    public ImmutableArray<BillingCodeHeaderJson>? BillingCodeHeaders { get; init; }

    public ImmutableArray<ExpenseEntryJson>? Expenses { get; init; }
}
