/*
 * Groups one TField per credit-allocation attribute and flattens them, after the base entries,
 * into a list.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record CreditAllocationFieldSet<TField, TOption>
  : FieldSet<TField, TOption> {
  public required TField CreditId { get; init; }
  public required TField CategoryId { get; init; }
  public required TField MatterId { get; init; }
  public required TField InvoiceId { get; init; }
  public required TField PostedInvoiceId { get; init; }
  public required TField Date { get; init; }
  public required TField Amount { get; init; }

  /// <summary>
  /// The seven entries follow the base ones in declared order, so inserting one shifts every later
  /// index.
  /// </summary>
  public override List<TField> ToList()
    => [
      .. base.ToList(),
      CreditId,
      CategoryId,
      MatterId,
      InvoiceId,
      PostedInvoiceId,
      Date,
      Amount
    ];
}
