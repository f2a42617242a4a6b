/*
 * Carries the fields shared by activity records keyed by a string id; being abstract, it is only
 * created through derived records.
 */
using System;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public abstract record ActivityJson : JsonBase<string>
{
    public string? ContactId { get; init; }
    public string? MatterId { get; init; }
    public string? ActivityTypeId { get; init; }
    public string? BillingPersonId { get; init; }
    public string? Billable { get; init; }
    public DateTimeOffset? Date { get; init; }
    /// <summary>
    /// Unset decimal amounts read as zero, not null.
    /// </summary>
    public decimal DiscountPercentage { get; init; }
    public decimal DiscountAmount { get; init; }
    public decimal Amount { get; init; }
    public decimal GrossAmount { get; init; }
    public string? InvoiceDescription { get; init; }
}
