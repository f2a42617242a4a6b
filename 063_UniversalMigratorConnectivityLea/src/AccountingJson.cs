/*
 * Holds a matter's accounting settings as an immutable record that inherits DisplayRecord:
 * optional fee and disbursement estimates, warning and billing flags, and nested invoice and
 * cost-agreement settings.
 */
namespace UniversalMigrator.Connectivity.Leap;


public record AccountingJson : DisplayRecord
{
    /// <summary>
    /// Estimates are nullable, so a missing amount stays null and is kept apart from zero.
    /// </summary>
    public decimal? FeeEstimate { get; init; }
    public decimal? FeeEstimateGST { get; init; }
    public decimal? DisbursementsEstimate { get; init; }
    public decimal? DisbursementsEstimateGST { get; init; }
    public bool ShowEstimateWarning { get; init; }
    public bool CreditBalanceWarning { get; init; }
    public bool OmitFromOverdueInvoices { get; init; }
    /// <summary>
    /// Both nested objects start as new instances, so they are non-null unless an initializer sets
    /// null.
    /// </summary>
    public InvoiceSettingsJson InvoiceSettings { get; init; } = new InvoiceSettingsJson();
    public CostAgreementJson CostAgreement { get; init; } = new CostAgreementJson();
    public bool TaxFree { get; init; }
    /// <summary>
    /// Declared as object, so any value shape fits and nothing checks its type.
    /// </summary>
    public object? DebtorNote { get; init; }
    public object? BillingMode { get; init; }
    public object? LegalAid { get; init; }
    public object? StaffFeeAllocations { get; init; }
    public bool AutoAllocateFees { get; init; }
    public bool TimeRecordedMatter { get; init; }
}
