/*
 * Holds one invoice balance record from the FirmCentral connection as nullable init-only
 * properties. Any field that is never set stays null. The record extends JsonBase and adds the
 * bill id and the client and matter details to the debugger display that the base builds.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.FirmCentral.InvoiceBalances;

public record InvoiceBalanceJson : JsonBase
{
    public InvoiceBalanceJson()
    {
    }

    public string? BillId { get; init; }
    public string? MatterId { get; init; }
    public string? MatterName { get; init; }
    public string? MatterNumber { get; init; }
    public bool? IsLedesMatter { get; init; }
    public bool? IsLedesFirm { get; init; }
    public string? ClientName { get; init; }
    public string? ClientLastFirstName { get; init; }
    public string? ClientId { get; init; }
    public string? LegacyClientId { get; init; }
    public bool? IsClientGroup { get; init; }
    public long? InvoiceNumber { get; init; }
    public DateTimeOffset? StartDate { get; init; }
    public DateTimeOffset? EndDate { get; init; }
    public long? BillNumber { get; init; }
    public DateTimeOffset? InvoiceDate { get; init; }
    public decimal? Total { get; init; }
    public decimal? Paid { get; init; }
    public decimal? Outstanding { get; init; }
    public string? Status { get; init; }
    /// <summary>
    /// Unlike the scalar fields, the two untyped lists start empty rather than null, so a record
    /// created without them can be enumerated without a null check.
    /// </summary>
    public ImmutableList<object> Payments { get; init; } = [];
    public string? BillingType { get; init; }
    public string? BillStatus { get; init; }
    public ImmutableList<object> TrustAndRetainerAccounts { get; init; } = [];
    public string? LeadAttorneyCode { get; init; }
    public bool? IsImported { get; init; }
    public string? BillDescription { get; init; }
    public string? MatterStatus { get; init; }
    public string? SendBy { get; init; }
    public string? BillingEmail { get; init; }
    public string? DeliveryStatus { get; init; }

    /// <summary>
    /// Chains onto the base builder: the bill id goes into the id part, then the client name and
    /// matter id go into the data part.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(this.BillId)
            .Data.Add(this.ClientName, this.MatterId);
}
