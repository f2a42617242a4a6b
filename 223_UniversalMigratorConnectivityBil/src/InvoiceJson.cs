/*
 * Describes one invoice as read from JSON with System.Text.Json. Each init-only property is bound
 * to the key named in its JsonPropertyName attribute, so the C# names can change freely while the
 * keys must stay exactly as written. The record adds no logic beyond what it inherits from
 * JsonBase<long>.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Bill4Time;

public record InvoiceJson : JsonBase<long>
{
    [JsonPropertyName("customId")]
    public string CustomId { get; init; }

    [JsonPropertyName("clientId")]
    public long ClientId { get; init; }

    /// <summary>
    /// Nullable, so a missing or null projectId yields null, while the non-nullable ids and amounts
    /// fall back to 0 when their key is absent.
    /// </summary>
    [JsonPropertyName("projectId")]
    public long? ProjectId { get; init; }

    [JsonPropertyName("description")]
    public string Description { get; init; }

    [JsonPropertyName("invoiceDate")]
    public DateTimeOffset InvoiceDate { get; init; }

    [JsonPropertyName("createdDate")]
    public DateTimeOffset CreatedDate { get; init; }

    [JsonPropertyName("status")]
    public string Status { get; init; }

    [JsonPropertyName("notes")]
    public string Notes { get; init; }

    [JsonPropertyName("invoiceTermType")]
    public string InvoiceTermType { get; init; }

    /// <summary>
    /// From here the payload switches to snake_case keys, so each attribute must spell its key
    /// exactly as sent; the C# property name plays no part in matching.
    /// </summary>
    [JsonPropertyName("invoice_amount")]
    public decimal InvoiceAmount { get; init; }

    [JsonPropertyName("labor_amount")]
    public decimal LaborAmount { get; init; }

    [JsonPropertyName("expense_amount")]
    public decimal ExpenseAmount { get; init; }

    [JsonPropertyName("late_fee_amount")]
    public decimal LateFeeAmount { get; init; }

    [JsonPropertyName("invoice_total_before_late_fee")]
    public decimal InvoiceTotalBeforeLateFee { get; init; }

    [JsonPropertyName("invoice_labor_total_pre_tax")]
    public decimal InvoiceLaborTotalPreTax { get; init; }

    [JsonPropertyName("labor_tax_1")]
    public decimal LaborTax1 { get; init; }

    [JsonPropertyName("labor_tax_2")]
    public decimal LaborTax2 { get; init; }

    [JsonPropertyName("invoice_expense_total_pre_tax")]
    public decimal InvoiceExpenseTotalPreTax { get; init; }

    [JsonPropertyName("expense_tax_1")]
    public decimal ExpenseTax1 { get; init; }

    [JsonPropertyName("expense_tax_2")]
    public decimal ExpenseTax2 { get; init; }

    [JsonPropertyName("discountAmountLabor")]
    public decimal DiscountAmountLabor { get; init; }

    [JsonPropertyName("discountAmountExpenses")]
    public decimal DiscountAmountExpenses { get; init; }

    [JsonPropertyName("paidStatus")]
    public string PaidStatus { get; init; }

    [JsonPropertyName("customFields")]
    public CustomFieldsJson? CustomFields { get; init; }
}
