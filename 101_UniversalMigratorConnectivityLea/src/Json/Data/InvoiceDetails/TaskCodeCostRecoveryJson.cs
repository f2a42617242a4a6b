#nullable enable
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;

/// <summary>
///   This record represents the JSON-serialised data from [btblPMTaskCodeCostRecovery].
/// </summary>
public record TaskCodeCostRecoveryJson : JsonRecord
{
  /// <summary>
  ///   The linked task code.
  /// </summary>
  public string TaskCodeGUID
  {
    // The null-forgiving default only silences the compiler. If the export omits this field, the
    // property stays null despite its non-nullable type, and the same holds for every string here.
    get;
    // Init-only: the value is fixed once deserialisation or an object initialiser finishes. This
    // keeps the record's value equality stable.
    init;
  } = default!;

  /// <summary>
  ///   The linked supplier (contractor).
  /// </summary>
  public string PurchaseSupplierCardGUID
  {
    get;
    init;
  } = default!;

  /// <summary>
  ///   The tax code to apply to the item when invoicing.
  /// </summary>
  public string TaxCodeGUID
  {
    get;
    init;
  } = default!;

  /// <summary>
  ///   The pick-list will always show these values:
  ///   Minutes
  ///   Clocked Hours
  ///   Hours
  ///   Days
  ///   Allocation
  ///   Percent Complete
  /// </summary>
  public string PurchaseMode
  {
    // Held as free text, not an enum, so pick-list values outside the documented set still load.
    get;
    init;
  } = default!;

  /// <summary>
  ///   The UniqueNameFileAs of the card referenced by PASFirmGUID, etc.
  /// </summary>
  public string NameFileAs
  {
    get;
    init;
  } = default!;

  /// <summary>
  ///   Defaults to NameFileAs, but can be overridden.
  /// </summary>
  public string BillingDescription
  {
    get;
    init;
  } = default!;

  /// <summary>
  ///   Defaults to 0.00. Used to work out profit on the recovery item.
  /// </summary>
  public decimal AmountEach
  {
    get;
    init;
  }

  /// <summary>
  ///   When billing for the task code, the task code cost recovery
  ///   item will be added to the line item.
  /// </summary>
  public decimal IncTax
  {
    get;
    init;
  }

  /// <summary>
  ///   Default is 1. All task code cost recovery items with GroupOnInvoice = 1 will
  ///   be grouped together in the one line item in the invoice.
  /// </summary>
  public long GroupOnInvoice
  {
    // Kept as a number rather than a bool. Grouping is the value 1, so test for 1 rather than for
    // non-zero.
    get;
    init;
  }

  /// <summary>
  ///   0.
  /// </summary>
  public long RowVersion
  {
    get;
    init;
  }
}
