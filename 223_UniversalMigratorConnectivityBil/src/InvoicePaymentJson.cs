/*
 * Holds one client payment read from JSON under camelCase keys, and supplies a debugger summary
 * built on the inherited one.
 */
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Bill4Time;

public record InvoicePaymentJson : JsonBase<long>
{
    [JsonPropertyName("clientId")]
    public long ClientId { get; init; }

    /// <summary>
    /// Nullable, so a missing or null projectId gives null, while ClientId falls back to 0 when its
    /// key is absent.
    /// </summary>
    [JsonPropertyName("projectId")]
    public long? ProjectId { get; init; }

    [JsonPropertyName("paymentAmount")]
    public decimal PaymentAmount { get; init; }

    [JsonPropertyName("isBalanceAdjustment")]
    public bool IsBalanceAdjustment { get; init; }

    [JsonPropertyName("createdBy")]
    public long? CreatedBy { get; init; }

    [JsonPropertyName("paymentType")]
    public string PaymentType { get; init; }

    [JsonPropertyName("paymentMethod")]
    public string PaymentMethod { get; init; }

    [JsonPropertyName("checkNumber")]
    public string CheckNumber { get; init; }

    [JsonPropertyName("privateNote")]
    public string PrivateNote { get; init; }

    [JsonPropertyName("publicNote")]
    public string PublicNote { get; init; }

    [JsonPropertyName("paymentDate")]
    public DateTimeOffset PaymentDate { get; init; }

    [JsonPropertyName("createdDate")]
    public DateTimeOffset CreatedDate { get; init; }

    [DebuggerStepThrough]
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Builds on the inherited display, placing PaymentType in the type slot, PublicNote in the
        // data slot and PaymentAmount at the end.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(PaymentType)
            .Data.Add(PublicNote)
            .Postfix.Add(PaymentAmount);
    }
}
