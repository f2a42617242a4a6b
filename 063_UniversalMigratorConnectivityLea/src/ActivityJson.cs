/*
 * Maps one activity entry from JSON onto an immutable record whose properties are bound to
 * snake_case JSON names. Every string property starts as an empty string, so a field missing from
 * the JSON reads as "" rather than null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Leap;

using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

public record ActivityJson : DisplayRecord
{
    [JsonPropertyName("billing_description")] public string BillingDescription { get; init; } = "";

    [JsonPropertyName("billing_mode")] public long BillingMode { get; init; }

    [JsonPropertyName("deleted")] public bool Deleted { get; init; }
    /// <summary>
    /// This is nullable, so a missing or null deleted_date stays null. TransactionDate below is not
    /// nullable and falls back to default(DateTimeOffset) when absent.
    /// </summary>
    [JsonPropertyName("deleted_date")] public DateTimeOffset? DeletedDate { get; init; }
    [JsonPropertyName("fee_guid")] public string FeeGuid { get; init; } = "";
    [JsonPropertyName("fee_hours_quantity")] public decimal FeeHoursQuantity { get; init; }
    [JsonPropertyName("invoice_item_guid")] public string InvoiceItemGuid { get; init; } = "";

    [JsonPropertyName("total_ex_tax")] public decimal TotalExTax { get; init; }
    [JsonPropertyName("total_inc_tax")] public decimal TotalIncTax { get; init; }
    [JsonPropertyName("transaction_date")] public DateTimeOffset TransactionDate { get; init; }
    [JsonPropertyName("transaction_number")] public string TransactionNumber { get; init; } = "";
    [JsonPropertyName("work_done_by_staff_guid")] public string WorkDoneByStaffGUID { get; init; } = "";
}
