using System.Linq; // Sum
               // Where

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Our transactions with a client.
/// </summary>
public class Ledger
{
    /// <summary>Transactions.</summary>
    public List<Transaction> Transactions { get; } = [];

    /// <summary>Balance.</summary>
    /// <remarks>
    /// The sum of the signed transaction amounts: debits (invoices, fees, and refunds) reduce the
    /// balance and credits (retainers and payments) increase it.
    /// A negative balance means the client owes money; a positive balance means we owe the
    /// client.
    /// </remarks>
    public decimal Balance =>
        Transactions.Sum(x => x.Amount);

    /// <summary>Owed.</summary>
    /// <remarks>
    /// The amount the client owes us: the balance when it is negative, and zero
    /// otherwise.
    /// </remarks>
    public decimal Owed =>
        Math.Max(
            val1: decimal.Zero,
            val2: -Balance);

    /// <summary>Credit.</summary>
    /// <remarks>
    /// The amount we owe the client (refunded retainer money): The balance when it is positive, and
    /// zero otherwise.
    /// </remarks>
    public decimal Credit =>
        Math.Max(
            val1: decimal.Zero,
            val2: Balance);

    /// <summary>Paid in.</summary>
    /// <remarks>
    /// The sum of the retainers and payments credited to this ledger, less refunds.
    /// </remarks>
    public decimal PaidIn =>
        Transactions
        .Where(x => x.Type is TransactionType.Retainer or TransactionType.Payment
            or TransactionType.Refund)
        .Sum(x => x.Amount);

    /// <summary>Posts a transaction and records it.</summary>
    /// <remarks>
    /// Debits that reduce the balance are negated, while credits that increase the balance
    /// are added as posted.
    /// A payment is allocated to the unpaid invoices it clears.
    /// </remarks>
    /// <param name="work">The event under which this transaction occurred.</param>
    /// <param name="type">The type of transaction.</param>
    /// <param name="amount">The amount of the transaction.</param>
    /// <param name="invoice">The invoice that this transaction relates to.</param>
    /// <param name="applyTo">Invoices to which the payment should be applied.</param>
    /// <remarks>
    /// An <paramref name="invoice"/> is used for debits.<br />
    /// An invoice in <paramref name="applyTo"/> is used for credits like payments.
    /// </remarks>
    public void Post(
        CalendarEvent work,
        TransactionType type,
        decimal amount,
        Invoice? invoice = null,
        IEnumerable<Invoice>? applyTo = null)
    {
        // Amounts are posted positive; the sign comes from the type, so a refund lowers both
        // Balance and PaidIn.
        var debit = type switch
        {
            // Debits like Invoice charge the clients thus reduce the balance (negative)
            TransactionType.Invoice or TransactionType.Fee or TransactionType.Refund => true,
            // Credits like retainers and payments increase the balance (positive)
            _ => false,
        };

        var entry = new Transaction
        {
            Work = work,
            Type = type,
            Amount = debit ? -amount : amount,
            Invoice = invoice,
        };

        // Allocation runs before the entry is added, so AmountDue inside Allocate still excludes
        // this payment.
        if (type is TransactionType.Payment)
        {
            Allocate(
                payment: entry,
                amount: amount,
                applyTo: applyTo);
        } // if

        // Adding the entry only now keeps PaidIn unchanged while the payment is split across
        // invoices.
        Transactions.Add(entry);
    } // public void Post(...)

    /// <summary>
    /// Allocation of a payment to the unpaid invoices it clears.
    /// </summary>
    /// <param name="payment">The payment transaction.</param>
    /// <param name="amount">The amount of the payment.</param>
    /// <param name="applyTo">Invoices on which the payment should be applied.</param>
    /// <remarks>
    /// Applies the payment against the matter's invoices in the given order.
    /// Does nothing when no unpaid invoices are passed.
    /// </remarks>
    private static void Allocate(
        Transaction payment,
        decimal amount,
        IEnumerable<Invoice>? applyTo)
    {
        // Anything left after every listed invoice is covered stays unallocated and shows as
        // Credit.
        var remaining = amount;

        foreach (var invoice in applyTo ?? [])
        {
            // Invoices later in the order get nothing once the payment runs out.
            if (remaining <= decimal.Zero)
            {
                break;
            } // if
            // AmountDue reads the ledger, which this loop never changes, so each invoice's due
            // reflects earlier payments only.
            var due = invoice.AmountDue;
            if (due <= decimal.Zero)
            {
                continue;
            } // if
            // For example, a payment of 80 against dues of 30 and then 70 allocates 30 and 50.
            var portion = Math.Min(
                val1: remaining,
                val2: due);
            payment.PaymentAllocations.Add(new PaymentAllocation()
            {
                Invoice = invoice,
                Amount = portion,
            }); // payment.PaymentAllocations.Add
            remaining -= portion;
        } // foreach
    } // private static void Allocate(...)
} // public class Ledger
