using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.TransactionSearch;

/// <summary>
/// Represents an invoice transaction.
/// </summary>
public record InvoiceJson : JsonRecord
{
    /// <summary>
    /// Gets the transaction date.
    /// </summary>
    public string? Date { get; init; }

    /// <summary>
    /// Gets the display type of the transaction.
    /// </summary>
    public string? DisplayType { get; init; }

    /// <summary>
    /// Gets the transaction number.
    /// </summary>
    public string? TransactionNumber { get; init; }

    /// <summary>
    /// Gets the transaction description.
    /// </summary>
    public string? Description { get; init; }

    /// <summary>
    /// Gets the debit amount.
    /// </summary>
    public decimal Debit { get; init; }

    /// <summary>
    /// Gets the credit amount.
    /// </summary>
    public decimal Credit { get; init; }

    /// <summary>
    /// Gets the transaction unique identifier.
    /// </summary>
    public string? TransactionGuid { get; init; }

    /// <summary>
    /// Gets the transaction type code.
    /// </summary>
    public long TransactionType { get; init; }

    /// <summary>
    /// Gets the creation date.
    /// </summary>
    public string? CreatedDate { get; init; }

    /// <summary>
    /// Gets the staff ID of the user who created this transaction.
    /// </summary>
    public string? CreatedByStaffId { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The GUID goes on the Id part and the transaction number on the Data part, so the
        // debugger shows the stable identifier apart from the number that people read. Both are
        // nullable strings, so an invoice with neither field set shows only what the base builder
        // gives. The dates here are raw strings rather than DateTime, so nothing is parsed or
        // checked for the display or during deserialization.
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(TransactionGuid).Data.Add(TransactionNumber);
    }
}
