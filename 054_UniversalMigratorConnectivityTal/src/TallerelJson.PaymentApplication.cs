/*
 * Record for one payment application read from JSON, linking an amount to an invoice id and a
 * payment id; its debugger display adds the amount.
 */
using JetBrains.Annotations;

namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
///   JSON Model for Payment Application entries
/// </summary>
[PublicAPI]
public record PaymentApplicationJson : JsonBase<long>
{
  public decimal Amount { get; init; }
  public long InvoiceId { get; init; }
  public long PaymentId { get; init; }

  #region debuggerDisplay
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    return base.GetDebuggerDisplayBuilder(Builder).Data
               .Add(Amount);
  }
  #endregion debuggerDisplay
}
