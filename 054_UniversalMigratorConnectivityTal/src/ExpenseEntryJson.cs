/*
 * Activity entry extended with quantity, units and price, plus their default counterparts.
 * FlatFeeEntryJson reuses this shape unchanged.
 */
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Connectivity.Tallerel;

public record ExpenseEntryJson : ActivityJson
{
    public string Units { get; init; }

    public decimal? Quantity { get; init; }

    public decimal? Price { get; init; }

    public string DefaultDescription { get; init; }

    public decimal? DefaultPrice { get; init; }

    public string DefaultUnits { get; init; }

    public long? RateScheduleExpenseId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base chain, which includes ActivityJson, has already added Description; this step
        // then selects the Postfix region.
        DisplayBuilderRegion postfix = base.GetDebuggerDisplayBuilder(Builder).Postfix;
        // Quantity 2, Units "hours" and Price 150 give "2 hours @ 150 ". A null Quantity or Price
        // leaves an empty gap in the text.
        return postfix.Add($"{Quantity} {Units} @ {Price} ");
    }
}
