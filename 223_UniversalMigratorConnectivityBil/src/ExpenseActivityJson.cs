namespace UniversalMigrator.Connectivity.Bill4Time;

/// <summary>
/// Represents an expense activity record in Bill4Time's structure.
/// </summary>
public record ExpenseActivityJson : ActivityJson
{
    /// <summary>
    /// The cost of the expense's activity.
    /// </summary>
    public decimal CostPrice { get; init; }
    /// <summary>
    /// The sell price of the expense's activity.
    /// </summary>
    public decimal SellPrice { get; init; }
    /// <summary>
    /// The unit price of the expense activity.
    /// </summary>
    public decimal UnitPrice { get; init; }
    /// <summary>
    /// The date of the expense instance.
    /// </summary>
    public DateTime ExpenseDate { get; init; }
    /// <summary>
    /// The quantity of expense instance.
    /// </summary>
    public decimal Quantity { get; init; }
    /// <summary>
    /// The type of expense instance.
    /// </summary>
    public string? ExpenseType { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(ExpenseType);
}
