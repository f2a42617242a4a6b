/*
 * Binds one application of a payment to an invoice, linking the two by PaymentId and InvoiceId,
 * with the applied amount and optional dates read from JSON.
 */
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Bill4Time;

public record InvoicePaymentAllocationJson : JsonBase<long>
{
    [JsonPropertyName("paymentId")]
    public long PaymentId { get; init; }

    [JsonPropertyName("invoiceId")]
    public long InvoiceId { get; init; }

    [JsonPropertyName("amountApplied")]
    public decimal AmountApplied { get; init; }

    [JsonPropertyName("dateApplied")]
    public DateTimeOffset? DateApplied { get; init; }

    [JsonPropertyName("dateCreated")]
    public DateTimeOffset? DateCreated { get; init; }

    [DebuggerStepThrough]
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Extends the inherited debugger text by appending AmountApplied to its data part.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(AmountApplied);
    }
}
