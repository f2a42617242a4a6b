/*
 * Immutable record for an expense category, with its name, its unit name and an optional unit
 * price; its debugger display adds the name to the base output.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Data.Rules;

namespace UniversalMigrator.Connectivity.Harvest;

public record ExpenseCategoryJson : JsonBase
{
    public required string? Name { get; init; }

    public required string? Unit_Name { get; init; }

    public required decimal? Unit_Price { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name)
            ;
}
