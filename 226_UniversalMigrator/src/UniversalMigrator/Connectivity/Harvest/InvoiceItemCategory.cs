/*
 * Immutable record for an invoice item category, with flags for whether it is used as a service,
 * as a product, or both; its debugger display shows the name.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Data.Rules;

namespace UniversalMigrator.Connectivity.Harvest;

public record InvoiceItemCategory : JsonBase
{
    public required string? Name { get; init; }

    public required bool Use_As_Service { get; init; }

    public required bool Use_As_Product { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name)
            ;
}
