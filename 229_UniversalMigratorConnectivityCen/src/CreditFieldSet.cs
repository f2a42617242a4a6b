/*
 * Groups one TField per credit attribute, covering the linked client, contact, matter and account
 * plus amounts, and flattens them after the base entries into a list.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record CreditFieldSet<TField, TOption>
  : FieldSet<TField, TOption> {
  public required TField ClientId { get; init; }
  public required TField ContactId { get; init; }
  public required TField MatterId { get; init; }
  public required TField AccountId { get; init; }
  public required TField Date { get; init; }
  public required TField Description { get; init; }
  public required TField AlternateKey { get; init; }
  public required TField Amount { get; init; }
  public required TField Amount_Applied { get; init; }
  public required TField Amount_Available { get; init; }

  /// <summary>
  /// The ten entries follow the base ones in declared order; a new property left out here is
  /// dropped from the list.
  /// </summary>
  public override List<TField> ToList()
    => [
      .. base.ToList(),
      ClientId,
      ContactId,
      MatterId,
      AccountId,
      Date,
      Description,
      AlternateKey,
      Amount,
      Amount_Applied,
      Amount_Available
    ];
}
