using System.Linq; // Sum

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// A bill for services rendered (and expenses incurred) on a matter.
/// </summary>
public class Invoice : DocumentFile
{
    /// <summary>Matter.</summary>
    public required Matter Matter { get; init; }

    /// <summary>Time entries.</summary>
    public required IReadOnlyList<TimeEntry> TimeEntries { get; init; }

    /// <summary>Expenses.</summary>
    public required IReadOnlyList<Expense> Expenses { get; init; }

    /// <summary>Fee.</summary>
    public decimal Fee { get; init; }

    /// <summary>Total amount before any payments.</summary>
    public decimal Total =>
        Fee
        + TimeEntries.Sum(x => x.Amount)
        + Expenses.Sum(x => x.Total);

    /// <summary>
    /// Unpaid balance of this invoice.
    /// </summary>
    /// <remarks>
    /// Determined by netting the matter's payments against the total of all invoices that precede
    /// this one on the matter, capped at this invoice's <see cref="Total"/>.
    /// </remarks>
    public decimal AmountDue
    {
        get
        {
            // Relies on Matter.Invoices listing this invoice. Earlier invoices absorb payments
            // first, so only money beyond their totals reaches this one.
            var before = Matter.Invoices
                .TakeWhile(x => x != this)
                .Sum(x => x.Total);
            var applied = Matter.Ledger.PaidIn - before;
            // For example, with invoices of 100 and then 50 (this one) and 120 paid in, 20 applies
            // here and 30 is due.
            return Math.Clamp(
                value: Total - applied,
                min: decimal.Zero,
                max: Total);
        }
    }
} // public class Invoice : DocumentFile
