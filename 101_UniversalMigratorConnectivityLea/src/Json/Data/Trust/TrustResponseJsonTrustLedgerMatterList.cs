using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Trust;

/// <summary>
/// Represents a transaction entry in the trust ledger.
/// Contains transaction metadata, amounts, and account references.
/// </summary>
public record TrustResponseJsonTrustLedgerMatterList : JsonRecord
{
    /// <summary>
    /// Gets the date of the transaction.
    /// </summary>
    public DateTime TransactionDate { get; init; }

    /// <summary>
    /// Gets the date the transaction was entered into the system.
    /// </summary>
    public DateTime EntryDate { get; init; }

    /// <summary>
    /// Gets the name of the account.
    /// </summary>
    public string AccountName { get; init; }

    /// <summary>
    /// Gets the transaction number without the prefix.
    /// </summary>
    public string TransactionNumberNoPrefix { get; init; }

    /// <summary>
    /// Gets the full transaction number with prefix.
    /// </summary>
    public string TransactionNumber { get; init; }

    /// <summary>
    /// Gets the transaction description.
    /// </summary>
    public string TransactionDescription { get; init; }

    /// <summary>
    /// Gets the withdrawal amount.
    /// </summary>
    public decimal AmountWithdrawal { get; init; }

    /// <summary>
    /// Gets the deposit amount.
    /// </summary>
    public decimal AmountDeposit { get; init; }

    /// <summary>
    /// Gets the reconciliation state of the transaction.
    /// </summary>
    public long Reconciled { get; init; }

    /// <summary>
    /// Gets the transaction item GUID.
    /// </summary>
    public string TransactionItemGUID { get; init; }

    /// <summary>
    /// Gets the transaction header GUID.
    /// </summary>
    public string TransactionHeaderGUID { get; init; }

    /// <summary>
    /// Gets the payment type ID if applicable.
    /// </summary>
    public long? PaymentTypeID { get; init; }

    /// <summary>
    /// Gets the payment type GUID.
    /// </summary>
    public string PaymentTypeGUID { get; init; }

    /// <summary>
    /// Gets the transaction type identifier.
    /// </summary>
    public long TransactionType { get; init; }

    /// <summary>
    /// Gets the absolute sequence number for ordering transactions.
    /// </summary>
    public long AbsSeqNum { get; init; }

    /// <summary>
    /// Gets the sequence number within the transaction.
    /// </summary>
    public long SeqNum { get; init; }

    /// <summary>
    /// Gets the transaction amount.
    /// </summary>
    public decimal Amount { get; init; }

    /// <summary>
    /// Gets the ObvoLio shared reference.
    /// </summary>
    public object? ObvoLioShared { get; init; }

    /// <summary>
    /// Gets the account GUID.
    /// </summary>
    public string AccountGUID { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger display adds only the transaction description, and only to the data part,
        // so entries that share a description look the same in the debugger. TransactionItemGUID,
        // TransactionNumber or AbsSeqNum tell them apart. The description may be null here even
        // though the property is declared non-nullable, because deserialization can leave it
        // unset. The base builder runs first, so whatever JsonRecord shows comes before the
        // description. To add an identifier, chain it on the Id part as InvoiceJson does, rather
        // than adding more data.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(TransactionDescription);
    }
}
