/*
 * Holds one billing group's settings as an immutable record built on JsonBase, with init-only
 * properties that System.Text.Json can fill by name. Fee and disbursement settings come in
 * parallel sets, each with nested arrangement records for first and subsequent bills. Retainer
 * settings sit beside them. The only behaviour is the debugger display override, which adds Name
 * after whatever the base type contributes.
 */
using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Galnonix
{
  /// <summary>
  /// As a record it compares by value across all properties, so two instances with the same
  /// settings and equal nested arrangements are equal.
  /// </summary>
  public record BillingGroupJson : JsonBase
  {
    public bool AdjustmentsAllocatedWorking { get; init; }
    /// <summary>
    /// Each AlwaysExclude or AlwaysInclude threshold has a matching Enable flag further down; the
    /// record stores them independently and does nothing to keep them consistent.
    /// </summary>
    public double AlwaysExcludeBillifNewChargesUnder { get; init; }
    public double AlwaysExcludeBillifNewDisbUnder { get; init; }
    public double AlwaysExcludeBillifNewFeesUnder { get; init; }
    public double AlwaysIncludeBillifAROver { get; init; }
    public bool AutoTransferTrust { get; init; }
    public double ChargesEstimated { get; init; }
    public bool ChargesEstimatedAtCasefile { get; init; }
    public bool ChargesEstimatedWarning { get; init; }
    public double ChargesEstimatedWarningPercent { get; init; }
    public bool Contingency { get; init; }
    public double ContingencyPercent { get; init; }
    public bool ContingencyPercentAtCasefile { get; init; }
    public string? DefaultsBillingDisplayId { get; init; }
    public string? DefaultsInvoiceCoverId { get; init; }
    public string? Description { get; init; }
    public double DisbEstimated { get; init; }
    public bool DisbEstimatedAtCasefile { get; init; }
    public bool DisbEstimatedWarning { get; init; }
    public double DisbEstimatedWarningPercent { get; init; }
    /// <summary>
    /// Arrangement properties start as fresh empty instances, so they are not null unless a caller
    /// explicitly sets null.
    /// </summary>
    public BillingGroupArrangementsJson DisbFirstArrangements { get; init; } = new BillingGroupArrangementsJson();
    public double DisbMaximum { get; init; }
    public bool DisbMaximumAtCasefile { get; init; }
    public bool DisbMaximumWarning { get; init; }
    public double DisbMaximumWarningPercent { get; init; }
    public long DisbNumberOfBills { get; init; }
    public BillingGroupArrangementsJson DisbSubsequentArrangements { get; init; } = new BillingGroupArrangementsJson();
    /// <summary>
    /// The SameAsFirst flag is stored alongside a separately filled subsequent arrangement, and
    /// nothing here copies one into the other.
    /// </summary>
    public bool DisbSubsequentSameAsFirst { get; init; }
    public bool EnableAlwaysExcludeBillifNewChargesUnder { get; init; }
    public bool EnableAlwaysExcludeBillifNewDisbUnder { get; init; }
    public bool EnableAlwaysExcludeBillifNewFeesUnder { get; init; }
    public bool EnableAlwaysIncludeBillifAROver { get; init; }
    public double FeeEstimated { get; init; }
    public bool FeeEstimatedAtCasefile { get; init; }
    public bool FeeEstimatedWarning { get; init; }
    public double FeeEstimatedWarningPercent { get; init; }
    public BillingGroupArrangementsJson FeeFirstArrangements { get; init; } = new BillingGroupArrangementsJson();
    public double FeeMaximum { get; init; }
    public bool FeeMaximumAtCasefile { get; init; }
    public bool FeeMaximumWarning { get; init; }
    public double FeeMaximumWarningPercent { get; init; }
    public long FeeNumberOfBills { get; init; }
    public BillingGroupArrangementsJson FeeSubsequentArrangements { get; init; } = new BillingGroupArrangementsJson();
    public bool FeeSubsequentSameAsFirst { get; init; }
    public bool InvoiceCoverDrafts { get; init; }
    /// <summary>
    /// Name and RetainerLocation default to empty strings rather than null.
    /// </summary>
    public string Name { get; init; } = String.Empty;
    public bool RetainerHold { get; init; }
    /// <summary>
    /// Retainer amounts use decimal, while the fee, charge and disbursement amounts above use
    /// double.
    /// </summary>
    public decimal RetainerHoldAmount { get; init; }
    public bool RetainerHoldAmountAtCasefile { get; init; }
    public string RetainerLocation { get; init; } = String.Empty;
    public decimal RetainerMinimum { get; init; }
    public bool RetainerMinimumAtCasefile { get; init; }
    public bool RetainerMinimumWarning { get; init; }
    public decimal RetainerMinimumWarningPercent { get; init; }
    public decimal RetainerTarget { get; init; }
    public bool RetainerTargetAtCasefile { get; init; }
    public long Status { get; init; }
    public bool TaxesPerCharge { get; init; }

    /// <summary>
    /// Calls the base builder first, so Name is appended after the base type's display data.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(
      System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
      .Data.Add(Name);
  }
}
