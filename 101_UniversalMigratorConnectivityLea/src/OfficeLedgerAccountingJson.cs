/*
 * Models the JSON that describes one matter's office ledger, and System.Text.Json maps it through
 * the JsonPropertyName attributes. The response holds the matter id plus two optional arrays: one
 * of active transactions and one of history items. Both entry types keep disbursement and debtor
 * amounts as separate debit and credit values. Both also extend the inherited debugger display
 * with their description and a reference number.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public record OfficeLedgerResponseJson : JsonRecord
{
    [JsonPropertyName(@"MatterId")]
    public required string MatterId { get; init; }

    /// <summary>
    /// Not marked required, so a missing key leaves this null rather than an empty array, and
    /// callers must check HasValue before reading it.
    /// </summary>
    [JsonPropertyName(@"OfficeLedgerMatterList")]
    public ImmutableArray<OfficeLedgerResponseJsonActive>? OfficeLedgerMatterList { get; init; }
    
    [JsonPropertyName(@"OfficeLedgerHistoryList")]
    public ImmutableArray<OfficeLedgerResponseJsonHistory>? OfficeLedgerHistoryList { get; init; }
}

/// <summary>
/// Active ledger transaction; unlike the history entry, its TransactionType is nullable.
/// </summary>
public record OfficeLedgerResponseJsonActive : JsonRecord
{
    [JsonPropertyName(@"TransactionDate")]
    public required DateTimeOffset TransactionDate { get; init; }
    
    [JsonPropertyName(@"TransactionNumberNoPrefix")]
    public required string TransactionNumberNoPrefix { get; init; }
    
    [JsonPropertyName(@"TransactionNumber")]
    public required string TransactionNumber { get; init; }
    
    /// <summary>
    /// Required yet nullable: System.Text.Json rejects JSON that omits this key, but an explicit
    /// null value is accepted.
    /// </summary>
    [JsonPropertyName(@"TransactionDescription")]
    public required string? TransactionDescription { get; init; }
    
    /// <summary>
    /// Each of the four amounts is its own JSON field, so no net figure is stored; any balance must
    /// be derived by the caller.
    /// </summary>
    [JsonPropertyName(@"AmountDisbDebit")]
    public required decimal AmountDisbDebit { get; init; }
    
    [JsonPropertyName(@"AmountDisbCredit")]
    public required decimal AmountDisbCredit { get; init; }
    
    [JsonPropertyName(@"AmountDebtorsDebit")]
    public required decimal AmountDebtorsDebit { get; init; }
    
    [JsonPropertyName(@"AmountDebtorsCredit")]
    public required decimal AmountDebtorsCredit { get; init; }

    [JsonPropertyName(@"PaymentTypeId")]
    public required long? PaymentTypeId { get; init; }

    [JsonPropertyName(@"TransactionType")]
    public required long? TransactionType { get; init; }
    
    [JsonPropertyName(@"TransactionItemGUID")]
    public required string? TransactionItemGUID { get; init; }

    [JsonPropertyName(@"TransactionHeaderGUID")]
    public required string? TransactionHeaderGUID { get; init; }

    [JsonPropertyName(@"AbsSeqNum")]
    public required long AbsSeqNum { get; init; }

    [JsonPropertyName(@"InvoiceStatus")]
    public required long InvoiceStatus { get; init; }
    
    [JsonPropertyName(@"ReversedOrReversal")]
    public required long ReversedOrReversal { get; init; }
    
    [JsonPropertyName(@"ExternalUrl")]
    public required string? ExternalUrl { get; init; }
    
    [JsonPropertyName(@"ExternalJson")]
    public required string? ExternalJson { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The description goes in the Data part and the transaction number in the Postfix, so a
        // null description still leaves the number visible.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(TransactionDescription)
            .Postfix.Add(TransactionNumber);
    }
}

public record OfficeLedgerResponseJsonHistory : JsonRecord
{
    [JsonPropertyName(@"OVOMLIGUID")]
    public required string OVOMLIGUID { get; init; }
    
    [JsonPropertyName(@"TransactionHeaderGUID")]
    public required string? TransactionHeaderGUID { get; init; }
    
    [JsonPropertyName(@"TransactionDate")]
    public required DateTimeOffset TransactionDate { get; init; }
    
    [JsonPropertyName(@"ItemRefNum")]
    public required string ItemRefNum { get; init; }
    
    [JsonPropertyName(@"ItemDescription")]
    public required string? ItemDescription { get; init; }
    
    [JsonPropertyName(@"AmountDisbDebit")]
    public required decimal AmountDisbDebit { get; init; }
    
    [JsonPropertyName(@"AmountDisbCredit")]
    public required decimal AmountDisbCredit { get; init; }
    
    [JsonPropertyName(@"AmountDebtorsDebit")]
    public required decimal AmountDebtorsDebit { get; init; }
    
    [JsonPropertyName(@"AmountDebtorsCredit")]
    public required decimal AmountDebtorsCredit { get; init; }

    /// <summary>
    /// Non-nullable here, so a JSON null for this key fails deserialization, whereas the active
    /// record accepts null.
    /// </summary>
    [JsonPropertyName(@"TransactionType")]
    public required long TransactionType { get; init; }

    [JsonPropertyName(@"InvoiceStatus")]
    public required long InvoiceStatus { get; init; }
    
    /// <summary>
    /// Mirrors the active record's display, with ItemDescription as data and ItemRefNum as postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ItemDescription)
            .Postfix.Add(ItemRefNum);
    }
}
