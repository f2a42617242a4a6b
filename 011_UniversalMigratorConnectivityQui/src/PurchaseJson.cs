/*
 * Describes a purchase as read from QuickBooks JSON. Each property's attribute maps a wire name
 * such as "TotalAmt" or "LinkedTxn" to a C# name. References are kept as RefJson objects, and line
 * items and linked transactions as immutable arrays. The debugger view adds the private note and
 * the total to the base display.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record PurchaseJson : JsonBase
{
    [JsonPropertyName("AccountRef")]
    public RefJson AccountId { get; init; }
    [JsonPropertyName("CurrencyRef")]
    public RefJson CurrencyId { get; init; }
    [JsonPropertyName("DepartmentRef")]
    public RefJson DepartmentId { get; init; }
    [JsonPropertyName("EntityRef")]
    public RefJson EntityId { get; init; }
    [JsonPropertyName("PaymentMethodRef")]
    public RefJson PaymentMethodId { get; init; }
    [JsonPropertyName("PaymentType")]
    public PaymentType PaymentType { get; init; }
    [JsonPropertyName("Line")]
    public ImmutableArray<LineItemJson> LineItems { get; init; }
    [JsonPropertyName("TxnDate")]
    public DateOnly Date { get; init; }
    [JsonPropertyName("PrintStatus")]
    public PrintStatus PrintStatus { get; init; }
    [JsonPropertyName("RemitToAddr")]
    public PostalAddressJson RemitAddress { get; init; }
    [JsonPropertyName("TxnSource")]
    public string TransactionSource { get; init; }
    /// <summary>
    /// Nullable, so a response without "LinkedTxn" leaves this null, whereas a missing "Line"
    /// leaves LineItems as a default ImmutableArray.
    /// </summary>
    [JsonPropertyName("LinkedTxn")]
    public ImmutableArray<TransactionRefJson>? LinkedTransactions { get; init; }
    [JsonPropertyName("DocNumber")]
    public string DocNumber { get; init; }
    [JsonPropertyName("PrivateNote")]
    public string Note { get; init; }
    [JsonPropertyName("TotalAmt")]
    public decimal Amount_Total { get; init; }
    [JsonPropertyName("Credit")]
    public bool IsCredit { get; init; }

    /// <summary>
    /// Appends Note to the Data part and Amount_Total to the Postfix part of whatever the base
    /// builder produced.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Note).Postfix.Add(Amount_Total);
}
