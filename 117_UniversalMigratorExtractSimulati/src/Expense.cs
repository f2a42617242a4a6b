namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// A business expense incurred in maintaining a matter.
/// </summary>
public class Expense
{
    /// <summary>Matter.</summary>
    public required Matter Matter { get; init; }

    /// <summary>Wording.</summary>
    public required TextVariant2 Wording { get; init; }

    /// <summary>Description.</summary>
    public required string Description { get; init; }

    /// <summary>Unit of measure (the number of copies, for example).</summary>
    public required decimal Unit { get; init; }

    /// <summary>Rate (the dollar amount per unit).</summary>
    public required decimal Rate { get; init; }

    /// <summary>Total.</summary>
    public decimal Total =>
        decimal.Round(
            Unit * Rate,
            decimals: 2,
            mode: MidpointRounding.AwayFromZero);

    /// <summary>The invoice that includes this expense.</summary>
    /// <remarks>Null until the expense is invoiced.</remarks>
    public Invoice? Invoice { get; set; }

    /// <summary>The event under which this expense was incurred.</summary>
    public required CalendarEvent Work { get; init; }
} // public class Expense
