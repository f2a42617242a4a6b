/*
 * Holds one payment record deserialized from JSON. The PaymentId key fills the base Id, the $type
 * key fills JsonType and the $sbSyncValue key fills SbSyncValue.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

public record PaymentJson : JsonRecord<string>, ISbSyncValue
{
    [JsonPropertyName("PaymentId")]
    public override string? Id
    {
        get => base.Id;
        init => base.Id = value;
    }
    [JsonPropertyName("$type")]
    public string? JsonType { get; init; }
    public string? SourceAccountId { get; init; }
    /// <summary>
    /// When a key is missing, non-nullable members like this one stay 0 or false, while nullable
    /// ones stay null.
    /// </summary>
    public long SourceAccountBalanceType { get; init; }
    public string? DestinationAccountId { get; init; }
    public string? PayorId { get; init; }
    public string? MatterId { get; init; }
    public string? Reference { get; init; }
    public string? UserId { get; init; }
    public string? Note { get; init; }
    public string? Reason { get; init; }
    public string? Source { get; init; }
    public DateTime Timestamp { get; init; }
    public string? AccountId { get; init; }
    public long EffectiveDate { get; init; }
    public DateTime? ReversedAt { get; init; }
    public DateTime? LastUpdated { get; init; }
    public long TotalAmount { get; init; }
    public bool ChequePrintActive { get; init; }
    public string? ChequeId { get; init; }
    public string? OverpaymentAccountId { get; init; }
    public bool IsHidden { get; init; }
    public bool IsQuickPayment { get; init; }
    public bool IsTrustToOffice { get; init; }
    /// <summary>
    /// Typed as object, so System.Text.Json fills it with a JsonElement rather than a concrete
    /// type.
    /// </summary>
    public object? MultiPaymentId { get; init; }
    /// <summary>
    /// Null when the key is absent, which differs from an empty array.
    /// </summary>
    public ImmutableArray<PaymentJsonInvoice>? Invoices { get; init; }
    [JsonPropertyName("$sbSyncValue")]
    public string? SbSyncValue { get; init; }

    /// <summary>
    /// Adds Source to the type part and Note to the data part of the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Source).Data.Add(Note);
}
