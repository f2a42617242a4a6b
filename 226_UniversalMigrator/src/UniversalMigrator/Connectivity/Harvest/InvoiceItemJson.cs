/*
 * Immutable record for one invoice line: the project it refers to by id, its kind, description,
 * quantity, unit price, amount and two separate tax flags.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Data.Rules;

namespace UniversalMigrator.Connectivity.Harvest;

public record InvoiceItemJson : JsonBase
{
    public required IdReference<ProjectJson> Project { get; init; }

    public required string? Kind { get; init; }

    public required string? Description { get; init; }

    public required decimal Quantity { get; init; }

    public required decimal Unit_Price { get; init; }

    public required decimal Amount { get; init; }

    public required bool Taxed { get; init; }

    public required bool Taxed2 { get; init; }

    /// <summary>
    /// Builds on the base display by putting Kind in the type section, Description in the data
    /// section and Amount in the postfix, so all three show in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Kind)
            .Data.Add(Description)
            .Postfix
                .Add(Amount)
            ;
}
