#nullable enable
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;

/// <summary>
///   This record represents the JSON-serialised data from [btblPMCreditApplication].
/// </summary>
public record CreditApplicationJson : JsonRecord
{
  /// <summary>
  ///   The date of the credit.
  /// </summary>
  public DateTimeOffset TransactionDate
  {
    // A DateTimeOffset keeps the exported offset, so equal instants with different offsets compare
    // unequal under record equality.
    get;
    init;
  }

  /// <summary>
  ///   A note about the credit. Important. This field is printed on the tax invoice.
  /// </summary>
  public string Memo
  {
    get;
    init;
  } = default!;

  /// <summary>
  ///   The amount of the credit. Remains fixed once saved.
  /// </summary>
  public decimal Amount
  {
    get;
    init;
  }

  /// <summary>
  ///   If the credit is going to be used to pay off the GUID of the credit apply item. You cannot apply
  ///   credits using this field. Credits are applied to the running balance of counters in the
  ///   ApplyItemGUID.
  /// </summary>
  public string CreditApplyGUID
  {
    get;
    init;
  } = default!;

  /// <summary>
  ///   There are 3 methods of paying off credits: Auto method (oldest items first), Manual method (specific
  ///   items), Manual alternate method (bulk assign against all outstanding items).
  /// </summary>
  public string CreditApplyItemGUID
  {
    get;
    init;
  } = default!;

  /// <summary>
  ///   If the credit was reversed using the "Reverse" credit option, then false will show. Otherwise the
  ///   flag will be set True.
  /// </summary>
  public bool ReversedOrReversal
  {
    // Non-nullable, so a missing field reads as false.
    get;
    init;
  }

  /// <inheritdoc />
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    // Segments are added in the order id, data, postfix. Memo or CreditApplyGUID may be null here
    // when the export lacked them. The cast makes the amount go through the decimal? overload of
    // Add.
    return
      base.GetDebuggerDisplayBuilder(Builder).Id.Add(CreditApplyGUID)
        .Data.Add(Memo).Postfix.Add((decimal?) Amount);
  }
}
