/*
 * Holds a matter's billing settings as an immutable record with init-only properties, and adds
 * only the fee description to its debugger display. The nullable booleans and the nullable decimal
 * can record an absent value as distinct from false or zero.
 */
namespace UniversalMigrator.Connectivity.FirmCentral.Matters.Item;

public record BillingTypeInformationJson : JsonBase
{
    public decimal? FlatFee { get; init; }
    public string FeeDescription { get; init; }
    public object FirmPercentage { get; init; }
    public object MatterRateOverride { get; init; }
    public bool? IsTimeEntriesOnInvoiceSelected { get; init; }
    public bool? IsExpensesOnInvoiceSelected { get; init; }
    public bool? IsExpensesChargedInAdditionSelected { get; init; }
    public object IsExpensesDeductedBeforeFeeSelected { get; init; }
    public bool? IsReadyToBill { get; init; }
    public bool? AreInterimBillsAllowed { get; init; }
    public bool? IsRecurringFlatFee { get; init; }
    public bool? IsFlatFeeGenerated { get; init; }
    public object SettlementAmount { get; init; }
    public bool? IncludeTaxOnFees { get; init; }
    public object MatterTaxJurisdictionId { get; init; }
    /// <summary>
    /// Builds on the display that the base produces rather than replacing it, and appends the fee
    /// description to its Data part.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.FeeDescription);
    }
}
