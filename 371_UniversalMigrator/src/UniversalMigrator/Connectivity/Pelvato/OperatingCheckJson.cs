/*
 * Holds one cheque record deserialized from JSON, with every property init-only. Its identity
 * comes from the ChequeId key but lives in the base record's Id, and the $sbSyncValue key fills
 * SbSyncValue.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

public record OperatingCheckJson : JsonRecord<string>, ISbSyncValue
{
    /// <summary>
    /// Both accessors forward to base.Id, so the ChequeId key and Id share one value with no
    /// separate field here.
    /// </summary>
    [JsonPropertyName("ChequeId")]
    public override string? Id
    {
        get => base.Id;
        init => base.Id = value;
    }
    public string? AccountId { get; init; }
    public string? BankAccountId { get; init; }
    public long? ChequeDate { get; init; }
    public string? ChequeNumber { get; init; }
    public string? ChequeMemo { get; init; }
    public string? TransactionId { get; init; }
    public string? PaymentId { get; init; }
    public DateTimeOffset? LastUpdated { get; init; }
    public string? PayToId { get; init; }
    public bool Reversed { get; init; }
    public string? ReversedBy { get; init; }
    public string? ReversalReason { get; init; }
    public string? CreatedBy { get; init; }
    [JsonPropertyName("$sbSyncValue")]
    public string? SbSyncValue { get; init; }

    /// <summary>
    /// Returns the base builder unchanged, so the debugger display adds no cheque fields.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);
}
