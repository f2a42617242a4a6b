/*
 * Holds expense activity attribute values, and its debugger display adds Description to the base
 * display.
 */
using System.Dynamic;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record ExpenseActivityJsonAttributes : JsonAttributes
{
    public string Description { get; init; }
    public long Cost_Cents { get; init; }
    public decimal Quantity { get; init; }
    /// <summary>
    /// This is a nullable date-only value, while the command sends a DateTimeOffset.
    /// </summary>
    public DateOnly? Expensed_At { get; init; }
    public bool Is_Billable { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
               .Data.Add(Description);
}
