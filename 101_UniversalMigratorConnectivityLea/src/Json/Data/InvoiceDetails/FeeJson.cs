using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;

/// <summary>
/// Represents a fee invoice item from GetInvoiceDetails response.
/// </summary>
public record FeeJson : JsonRecord
{
    /// <summary>
    /// Invoice item GUID.
    /// </summary>
    [JsonPropertyName("invoiceItemGUID")]
    public required string InvoiceItemGUID { get; init; }

    /// <summary>
    /// Transaction date.
    /// </summary>
    [JsonPropertyName("transactionDate")]
    public required DateTimeOffset TransactionDate { get; init; }

    /// <summary>
    /// Transaction number.
    /// </summary>
    [JsonPropertyName("transactionNumber")]
    public required string TransactionNumber { get; init; }

    /// <summary>
    /// Billing description.
    /// </summary>
    [JsonPropertyName("billingDescription")]
    public required string BillingDescription { get; init; }

    /// <summary>
    /// Amount including tax.
    /// </summary>
    [JsonPropertyName("amountIncTax")]
    [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
    public required decimal AmountIncTax { get; init; }

    /// <summary>
    /// Amount excluding tax.
    /// </summary>
    [JsonPropertyName("amountExTax")]
    [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
    public required decimal AmountExTax { get; init; }

    /// <summary>
    /// Tax amount.
    /// </summary>
    [JsonPropertyName("amountTax")]
    [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
    public required decimal AmountTax { get; init; }

    /// <summary>
    /// Tax code.
    /// </summary>
    [JsonPropertyName("taxCode")]
    public required string TaxCode { get; init; }

    /// <summary>
    /// Fee GUID.
    /// </summary>
    [JsonPropertyName("feeGUID")]
    public required string FeeGUID { get; init; }

    /// <summary>
    /// Tax code GUID.
    /// </summary>
    [JsonPropertyName("taxCodeGUID")]
    public required string TaxCodeGUID { get; init; }

    /// <summary>
    /// Task code GUID.
    /// </summary>
    [JsonPropertyName("taskCodeGUID")]
    public required string TaskCodeGUID { get; init; }

    /// <summary>
    /// Whether the fee is timed.
    /// </summary>
    [JsonPropertyName("timed")]
    public required bool Timed { get; init; }

    /// <summary>
    /// Seconds elapsed (for timed fees).
    /// </summary>
    [JsonPropertyName("secondsElapsed")]
    [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
    public required long SecondsElapsed { get; init; }

    /// <summary>
    /// Fee hours quantity.
    /// </summary>
    [JsonPropertyName("feeHoursQuantity")]
    [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
    public required decimal FeeHoursQuantity { get; init; }

    /// <summary>
    /// Fee units.
    /// </summary>
    [JsonPropertyName("feeUnits")]
    [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
    public required long FeeUnits { get; init; }

    /// <summary>
    /// Seconds per unit.
    /// </summary>
    [JsonPropertyName("secsPerUnit")]
    [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
    public required long SecondsPerUnit { get; init; }

    /// <summary>
    /// Rate per hour.
    /// </summary>
    [JsonPropertyName("ratePerHour")]
    [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
    public required decimal RatePerHour { get; init; }

    /// <summary>
    /// Work done by staff GUID.
    /// </summary>
    [JsonPropertyName("workDoneByStaffGUID")]
    public required string WorkDoneByStaffGUID { get; init; }

    /// <summary>
    /// Attribute fees to staff GUID.
    /// </summary>
    [JsonPropertyName("attributeFeesToStaffGUID")]
    public string? AttributeFeesToStaffGUID { get; init; }

    /// <summary>
    /// Whether tax is included.
    /// </summary>
    [JsonPropertyName("incTax")]
    public required bool IncTax { get; init; }

    /// <summary>
    /// Matter billing mode.
    /// </summary>
    [JsonPropertyName("matterBillingMode")]
    [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
    public long? MatterBillingMode { get; init; }

    /// <summary>
    /// LA billing stage.
    /// </summary>
    [JsonPropertyName("laBillingStage")]
    [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
    public long? LABillingStage { get; init; }

    /// <summary>
    /// Row version.
    /// </summary>
    [JsonPropertyName("rowVers")]
    [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
    public required long RowVers { get; init; }

    /// <summary>
    /// Absolute sequence number.
    /// </summary>
    [JsonPropertyName("absSeqNum")]
    [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
    public required long AbsSeqNum { get; init; }

    /// <summary>
    /// LA activity type code.
    /// </summary>
    [JsonPropertyName("laActivityTypeCode")]
    public object? LaActivityTypeCode { get; init; }

    /// <summary>
    /// LA fee JSON.
    /// </summary>
    [JsonPropertyName("laFeeJSON")]
    public object? LaFeeJSON { get; init; }

    /// <summary>
    /// External URL.
    /// </summary>
    [JsonPropertyName("externalURL")]
    public object? ExternalURL { get; init; }

    /// <summary>
    /// External JSON data.
    /// </summary>
    [JsonPropertyName("externalJSON")]
    public object? ExternalJSON { get; init; }

    /// <summary>
    /// Billing mode.
    /// </summary>
    [JsonPropertyName("billingMode")]
    [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
    public required long BillingMode { get; init; }

    /// <summary>
    /// Function group ID.
    /// </summary>
    [JsonPropertyName("functionGroupId")]
    public object? FunctionGroupId { get; init; }

    /// <summary>
    /// Whether fee time is auto generated.
    /// </summary>
    [JsonPropertyName("isAutoTime")]
    public object? IsAutoTime { get; init; }

    /// <summary>
    /// Builds the debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only the base record's display is returned, so none of this fee's own values, such as
        // amounts, GUIDs or timing figures, appear in the debugger. To show one, add it to the
        // builder before returning. Anything added here is read on every debugger evaluation, so
        // it should not throw. A missing optional value should read as null, and the untyped
        // fields can hold a JsonElement of any kind.
        return base.GetDebuggerDisplayBuilder(Builder);
    }
}
