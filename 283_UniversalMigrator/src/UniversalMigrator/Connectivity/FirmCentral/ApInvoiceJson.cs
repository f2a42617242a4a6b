/*
 * Models one accounts-payable invoice as an immutable record on JsonBase<String>, carrying its
 * dates, vendor, amounts split by account and by matter, payments, balance and status flags, with
 * a debugger display keyed by note and number.
 */
namespace UniversalMigrator.Connectivity.FirmCentral;

using System.Collections.Immutable;
using Nudes.Bulwark.Text.DataDefinitionLanguage.SqlServer;

public record ApInvoiceJson : JsonBase<String>
{
    [DdlPrimaryKey]
    [DdlMaxLength(100)]
    public DateOnly? InvoiceDate { get; init; }

    public DateOnly? DueDate { get; init; }

    public DateTime CreatedDate { get; init; }

    public String? VendorId { get; init; }

    [DdlMaxLength(200)]
    public String? VendorName { get; init; }

    [DdlMaxLength(100)]
    public String? Number { get; init; }

    public String? Note { get; init; }

    public Boolean IsOnHold { get; init; }

    /// <summary>
    /// A nullable ImmutableArray, so null marks no value and differs from an empty array; the
    /// matter amounts and payments below follow the same rule.
    /// </summary>
    public ImmutableArray<ApInvoiceJsonAccountInvoicesAmount>? AccountInvoicesAmounts { get; init; }

    public ImmutableArray<ApInvoiceJsonMatterInvoicesAmount>? MatterInvoicesAmounts { get; init; }

    public ImmutableArray<ApInvoiceJsonPayment>? Payments { get; init; }

    public String? FinancialPeriodId { get; init; }

    public Decimal OutstandingBalance { get; init; }

    public String? Status { get; init; }

    public Boolean IsPostingPeriodLocked { get; init; }

    public Boolean IsEditable { get; init; }

    public String? ValidatingGroupName { get; init; }

    public String? ValidatingRuleSetId { get; init; }

    /// <summary>
    /// Extends the base display rather than replacing it; Note "Rent" and Number "A-12" add the
    /// data text "Rent" in quotes and the postfix N:A-12.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
               .Data.Add($"\"{Note}\"")
               .Postfix.Add($"N:{Number}");
}
