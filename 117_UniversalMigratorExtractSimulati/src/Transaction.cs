namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     One movement of money, dated by the calendar event it belongs to.
/// </summary>
public class Transaction {
    /// <summary>
    ///     The event the transaction belongs to. Its
    ///     <see cref="CalendarEvent.TillDate" /> is the date the transaction
    ///     records.
    /// </summary>
    public required CalendarEvent Work { get; init; }

    /// <summary>
    ///     The day the transaction records.
    /// </summary>
    public DateTime Date => Work.TillDate;

    /// <summary>
    ///     What kind of transaction this is.
    /// </summary>
    public required TransactionType Type { get; init; }


    /// <summary>
    ///     The amount of money the transaction moves.
    /// </summary>
    public required decimal Amount { get; init; }

    /// <summary>
    ///     The invoice the transaction belongs to, if any.
    /// </summary>
    public Invoice? Invoice { get; init; }

    /// <summary>
    ///     Where the money of a payment went.
    /// </summary>
    public List<PaymentAllocation> PaymentAllocations { get; } = [];
}
