/*
 * Wraps the Expenses array of a reply; being Nullable, an absent array stays distinct from an
 * empty one.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record ExpenseEntryContainerJson : JsonRecord
{
    public Nullable<ImmutableArray<ExpenseActivityJson>> Expenses { get; init; }
}
